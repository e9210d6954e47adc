/*
 * Maps a maintenance item, linked to a tb_KeepLevel row only through the KeepLevelID string; EF
 * enforces no relation.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 保养项目
    /// </summary>
    public class tb_KeepItems
    {
        public string ID { get; set; }
        public string KeepLevelID { get; set; }
        public string KeepItems { get; set; }
        public string Des { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
