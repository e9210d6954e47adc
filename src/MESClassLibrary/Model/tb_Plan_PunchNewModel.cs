using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class tb_Plan_PunchNewModel : tb_Plan_Punch_214
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PartName { get; set; }

        /// <summary>
        /// 工位号
        /// </summary>
        public string StationNo { get; set; }

        /// <summary>
        /// 工位名称
        /// </summary>
        public string StationDes { get; set; }
    }
}
