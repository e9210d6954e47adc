/*
 * Holds a loading record that keeps car type and color each as an ID column and a text column;
 * this class has no logic keeping each pair consistent.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 上挂记录
    /// </summary>
    public class tb_ChainUp
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string carTypeID { get; set; }
        public string carType { get; set; }
        public string colorID { get; set; }
        public string color { get; set; }
        public string productName { get; set; }
        public int? flag { get; set; }
        public int? IsLast { get; set; }
        public DateTime? createTime { get; set; }
    }
}
