/*
 * Maps one inspection result row keyed by ID, with the same columns and length limits as
 * tb_InspectResult_20201021: barcode, side, position, station and work class, result and defect
 * references, product details, a creation time and three remarks.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_InspectResult_20210322
    {
        [Key]
        [StringLength(36)]
        public string ID { get; set; }

        [StringLength(50)]
        public string barcode { get; set; }

        [StringLength(50)]
        public string side { get; set; }

        [StringLength(50)]
        public string position { get; set; }

        [StringLength(50)]
        public string stationNo { get; set; }

        /// <summary>
        /// workClass is limited to 36 characters, shorter than the 50 allowed for the fields around
        /// it.
        /// </summary>
        [StringLength(36)]
        public string workClass { get; set; }

        /// <summary>
        /// 0良品，1不良
        /// </summary>
        [StringLength(50)]
        public string inspectResult { get; set; }

        /// <summary>
        /// 如果是不良的话，损坏的位置ID
        /// </summary>
        [StringLength(50)]
        public string damnPosition { get; set; }

        /// <summary>
        /// 如果是不良的话，不良ID
        /// </summary>
        [StringLength(50)]
        public string defectID { get; set; }

        /// <summary>
        /// reason holds up to 100 characters, more than any other text field in this class.
        /// </summary>
        [StringLength(100)]
        public string reason { get; set; }

        [StringLength(50)]
        public string productInfo { get; set; }

        [StringLength(50)]
        public string productOption { get; set; }

        public DateTime? createTime { get; set; }

        /// <summary>
        /// InspectTimes is text, not an integer, so numeric use needs parsing first.
        /// </summary>
        [StringLength(50)]
        public string InspectTimes { get; set; }

        /// <summary>
        /// remark1 to remark3 are capped at 30 characters each; validation on save rejects longer
        /// values.
        /// </summary>
        [StringLength(30)]
        public string remark1 { get; set; }

        [StringLength(30)]
        public string remark2 { get; set; }

        [StringLength(30)]
        public string remark3 { get; set; }
    }
}
