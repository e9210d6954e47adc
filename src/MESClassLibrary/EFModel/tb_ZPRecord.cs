/*
 * Plain record with OneBarCode, OneBarCode1 and BarCode strings, a plan ID and box number,
 * nullable IsOK and PrintType ints, and separate creation and print times.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 装配条码打印记录
    /// </summary>
    public class tb_ZPRecord
    {
        public string ID { get; set; }
        public string OneBarCode { get; set; }
        public int? IsOK { get; set; }
        public int? PrintType { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? PrintTime { get; set; }
        public string PlanID { get; set; }
        public string BarCode { get; set; }
        public string OneBarCode1 { get; set; }
        public string BoxNo { get; set; }
    }
}
