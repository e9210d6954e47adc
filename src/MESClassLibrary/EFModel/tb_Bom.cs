using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// BOM
    /// </summary>
    public class tb_Bom
    {
        public string BomID { get; set; }
        /// <summary>
        /// 总成零件号
        /// </summary>
        public string PartNo1 { get; set; }
        /// <summary>
        /// 子零件号
        /// </summary>
        public string PartNo2 { get; set; }
    }
}
