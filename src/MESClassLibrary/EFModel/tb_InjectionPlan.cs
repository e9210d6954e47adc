/*
 * Maps an injection plan, keyed by InjectionPlanID as declared in WELVENEXEntities.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 注塑计划
    /// </summary>
    public class tb_InjectionPlan
    {
        public string InjectionPlanID { get; set; }
        public string StationID { get; set; }
        /// <summary>
        /// BeginTime and EndTime are strings while PlanDate and FinishTime are DateTime?, so
        /// filtering or ordering on the first two compares text, not time.
        /// </summary>
        public string BeginTime { get; set; }
        public string StockNo { get; set; }
        public string PartNo { get; set; }
        public string ProductName { get; set; }
        public int? PlanCount { get; set; }
        public string EndTime { get; set; }
        public DateTime? PlanDate { get; set; }
        /// <summary>
        /// CompleteCount, FinishCount and IsFinish are separate nullable columns; this class
        /// derives none of them from PlanCount.
        /// </summary>
        public int? CompleteCount { get; set; }
        public int? FinishCount { get; set; }
        public int? IsFinish { get; set; }
        public DateTime? FinishTime { get; set; }
        public decimal? RealCycle { get; set; }
        public string workClass { get; set; }
        public double? JK_Weight { get; set; }
        public double? Waste_Weight { get; set; }
        public string ProductNature { get; set; }
    }
}
