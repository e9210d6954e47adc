/*
 * Maps a maintenance level keyed by ID by convention, with nullable creation and update times.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 保养级别
    /// </summary>
    public class tb_KeepLevel
    {
        public string ID { get; set; }
        public string KeepLevel { get; set; }
        public string Des { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
