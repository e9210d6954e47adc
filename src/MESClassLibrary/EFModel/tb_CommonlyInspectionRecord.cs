/*
 * Records one inspection result with a check step and a confirmation step, each holding a user and
 * a nullable date, plus creation and update audit fields. CommonlyInspectionID is a plain string,
 * so EF enforces no link to tb_CommonlyInspection.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 上班前点检记录
    /// </summary>
    public class tb_CommonlyInspectionRecord
    {
        public string ID { get; set; }
        public string CommonlyInspectionID { get; set; }
        public string CheckResult { get; set; }
        public string CheckUser { get; set; }
        public DateTime? CheckDate { get; set; }
        public string CheckType { get; set; }
        public string ErrMes { get; set; }
        public string ConfirmUser { get; set; }
        public DateTime? ConfirmUserDate { get; set; }
        public int? IsUseing { get; set; }
        public string CreateUserID { get; set; }
        public DateTime? CreateTime { get; set; }
        public string UpdateUserID { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
