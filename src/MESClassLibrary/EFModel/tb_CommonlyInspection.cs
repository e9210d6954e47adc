/*
 * Links an inspection version and a content item by ID strings; there are no navigation
 * properties, so joins are written in queries.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 上班前点检内容
    /// </summary>
    public class tb_CommonlyInspection
    {
        public string ID { get; set; }
        public string VersionID { get; set; }
        public string InspectionContentID { get; set; }
        public int? IsUseing { get; set; }
        public string CreateUserID { get; set; }
        public DateTime? CreateTime { get; set; }
    }
}
