/*
 * Maps a product type, keyed by ProductTypeID as declared in WELVENEXEntities; IsClosed is a
 * nullable int.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 产品类型
    /// </summary>
    public class tb_ProductType
    {
        public string ProductTypeID { get; set; }
        public string ProductTypeNo { get; set; }
        public string ProductTypeName { get; set; }
        public string Des { get; set; }
        public int? IsClosed { get; set; }
    }
}
