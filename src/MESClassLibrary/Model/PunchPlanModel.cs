/*
 * A plan count for a product ID on a device number; PlanCount defaults to 0.
 */
namespace MESClassLibrary.Model
{
    public class PunchPlanModel
    {
        public string ID { get; set; }

        public string DeviceNo { get; set; }

        public string ProductID { get; set; }

        public int PlanCount { get; set; }
    }
}
