/*
 * Holds an unloading record; unlike tb_ChainUp it carries boxNum but no carTypeID or colorID, so
 * car type and color exist only as text.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 下挂记录
    /// </summary>
    public class tb_ChainDown
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string carType { get; set; }
        public string color { get; set; }
        public string productName { get; set; }
        public int? flag { get; set; }
        public DateTime? createTime { get; set; }
        public string boxNum { get; set; }
    }
}
