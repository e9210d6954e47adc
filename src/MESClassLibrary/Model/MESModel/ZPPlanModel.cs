/*
 * Extends the tb_ZPPlan entity with two extra strings, null unless a caller sets them.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;

    public class ZPPlanModel : tb_ZPPlan
    {
        public string StationNo { get; set; }
        public string ProductName { get; set; }
    }
}
