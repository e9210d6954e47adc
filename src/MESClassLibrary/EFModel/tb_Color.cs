/*
 * Maps a color row keyed by ID by convention, with several code columns beside Des, audit times
 * and OrderNo; every non-string member is nullable, so readers must handle missing values.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 颜色
    /// </summary>
    public class tb_Color
    {
        public string ID { get; set; }
        public string ColorCode { get; set; }
        public string ColorNo { get; set; }
        public string Des { get; set; }
        public int? Circle { get; set; }
        public string ColorQQCode { get; set; }
        public string ColorDQCode { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
        public int? OrderNo { get; set; }
        public string Remark { get; set; }
        public string CreatedBy { get; set; }
    }
}
