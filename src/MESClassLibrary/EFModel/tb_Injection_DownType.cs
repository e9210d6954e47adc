/*
 * Maps a stop type: an ID key by convention, a name and a description.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 停机类型
    /// </summary>
    public class tb_Injection_DownType
    {
        public string ID { get; set; }
        public string DownTypeName { get; set; }
        public string Des { get; set; }
    }
}
