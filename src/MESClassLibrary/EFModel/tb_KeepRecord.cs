/*
 * Records one maintenance result tied to a plan and an item version by ID strings, with a check
 * step and a confirmation step that each store a user and a nullable date.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 保养记录
    /// </summary>
    public class tb_KeepRecord
    {
        public string ID { get; set; }
        public string KeepPlanID { get; set; }
        public string KeepItemsVersionID { get; set; }
        public string Result { get; set; }
        public string CheckUser { get; set; }
        public DateTime? CheckDate { get; set; }
        public string ConfirmUser { get; set; }
        public DateTime? ConfirmUserDate { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
