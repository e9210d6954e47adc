/*
 * Carries four string properties, mac_Code, RJ_DownReason, PlanID and BadReason, with no logic, so
 * each is null until set.
 */
namespace MESClassLibrary.Model
{
    /// <summary>
    /// 存储过程接收排程里的一条数据传进存储过程
    /// </summary>
    public class InjectionBadReasonModel
    {
        public string mac_Code { get; set; }
        public string RJ_DownReason { get; set; }
        public  string PlanID { get; set; }

        public  string BadReason { get; set; }
    }
}
