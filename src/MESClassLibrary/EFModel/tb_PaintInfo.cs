/*
 * Maps a paint row keyed by ID by convention.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 油漆
    /// </summary>
    public class tb_PaintInfo
    {
        public string ID { get; set; }
        public string PaintCode { get; set; }
        public string PaintName { get; set; }
        public string PaintModel { get; set; }
        public string UnitCode { get; set; }
        public string CarModelCode { get; set; }
        /// <summary>
        /// IsUsing and IsPaint are nullable ints; their values come only from callers.
        /// </summary>
        public int? IsUsing { get; set; }
        public DateTime? CreateTime { get; set; }
        public string UserID { get; set; }
        public int? IsPaint { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Nullable, so arithmetic on it lifts to null: CupCount * 2 is null when CupCount is null.
        /// </summary>
        public int? CupCount { get; set; }
    }
}
