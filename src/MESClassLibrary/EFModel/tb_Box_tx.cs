/*
 * Entity for a stored box number with its identity and optional creation time.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 注塑箱号特殊 以c开头的
    /// </summary>
    public class tb_Box_tx
    {
        public long Id { get; set; }

        public string BoxNo { get; set; }

        public DateTime? CreateTime { get; set; }

    }
}
