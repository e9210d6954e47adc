/*
 * Plain record of a per-device product plan with planned, completed and bad counts. Nothing here
 * keeps the counts consistent with each other or with IsFinish.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_PunchPlan
    {
        public string ID { get; set; }
        public string DeviceNo { get; set; }
        public string ProductID { get; set; }
        public int? PlanCount { get; set; }
        public int? CompleteCount { get; set; }
        public int? BadCount { get; set; }
        public int? IsFinish { get; set; }
        public System.DateTime? CreateTime { get; set; }
    }
}
