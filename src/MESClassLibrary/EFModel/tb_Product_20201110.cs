/*
 * Maps one product row with the columns of tb_Product20201016 plus an optional OrderNo integer at
 * the end.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_Product_20201110
    {
        [StringLength(36)]
        public string ProductID { get; set; }

        [StringLength(50)]
        public string ProductTypeID { get; set; }

        [StringLength(50)]
        public string ProjectID { get; set; }

        [StringLength(50)]
        public string StockNo { get; set; }

        [StringLength(50)]
        public string PartName { get; set; }

        [StringLength(50)]
        public string ProductName { get; set; }

        [StringLength(50)]
        public string ColorName { get; set; }

        [StringLength(50)]
        public string PartNo { get; set; }

        /// <summary>
        /// Rows, Cols and Layers are nullable ints; Rows * Cols * Layers in C# is null if any is
        /// null, and 2, 6 and 3 give 36.
        /// </summary>
        public int? Rows { get; set; }

        public int? Cols { get; set; }

        public int? Layers { get; set; }

        [StringLength(50)]
        public string PicturePath { get; set; }

        [StringLength(255)]
        public string Des { get; set; }

        public int? isImport { get; set; }

        [StringLength(50)]
        public string DeviceNo { get; set; }

        public int? IsHigh { get; set; }

        /// <summary>
        /// OrderNo is a nullable int and may be left unset, saving NULL.
        /// </summary>
        public int? OrderNo { get; set; }
    }
}
