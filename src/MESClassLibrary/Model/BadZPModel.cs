/*
 * Plain record of a bad position and reason against a plan ID, with an optional creation time.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 装配不良
    /// </summary>
    public class BadZPModel
    {
        public string ID { get; set; }
        public string PlanID { get; set; }
        public string BadPosition { get; set; }
        public string BadReason { get; set; }
        public DateTime? CreateTime { get; set; }
    }
}
