/*
 * A plan line for a product and color; PlanCount and Qty are plain ints, and nothing here ties Qty
 * to PlanCount.
 */
namespace MESClassLibrary.Model
{
    public class HybridPlanModel
    {
        public string ID { get; set; }
        public string ProductName { get; set; }
        public string Color { get; set; }
        public int PlanCount { get; set; }
        public int Qty { get; set; }
    }
}
