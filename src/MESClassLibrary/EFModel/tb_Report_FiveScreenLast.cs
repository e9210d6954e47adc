/*
 * Plain row linking a station ID to a model ID, with its creator, an optional creation time and a
 * remark.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 五大屏：工位与机型
    /// </summary>
    public class tb_Report_FiveScreenLast
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string FK_ModelID { get; set; }
        public string CreateBy { get; set; }
        public DateTime? CreateTime { get; set; }
        public string Remark { get; set; }
    }
}
