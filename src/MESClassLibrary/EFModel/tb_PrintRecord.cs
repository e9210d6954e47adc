/*
 * Maps one print record with a barcode, a print code, color name, color and color code, product
 * name and info, a print type and a print time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PrintRecord
    {
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string BarCode { get; set; }

        /// <summary>
        /// 1 白胶 2为色胶 3总成 4包装色胶 5 同心枚
        /// </summary>
        [StringLength(50)]
        public string PrintCode { get; set; }

        /// <summary>
        /// ColorName, Color and ColorCode are separate text fields of up to 50 characters each.
        /// </summary>
        [StringLength(50)]
        public string ColorName { get; set; }

        [StringLength(50)]
        public string Color { get; set; }

        [StringLength(50)]
        public string ColorCode { get; set; }

        [StringLength(50)]
        public string ProductName { get; set; }

        [StringLength(50)]
        public string ProductInfo { get; set; }

        /// <summary>
        /// 0首次打印，1补打
        /// </summary>
        public int? PrintType { get; set; }

        /// <summary>
        /// PrintTime is nullable, so a record can be saved with no time.
        /// </summary>
        public DateTime? PrintTime { get; set; }
    }
}
