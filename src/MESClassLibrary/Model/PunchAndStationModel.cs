using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class PunchAndStationModel:tb_PunchAndStation
    {
        /// <summary>
        /// 工位号
        /// </summary>
        public string StationNo { get; set; }
        /// <summary>
        /// 产品料号1
        /// </summary>
        public string PartNo1 { get; set; }
        /// <summary>
        /// 产品名称1
        /// </summary>
        public string ProductName1 { get; set; }
        /// <summary>
        /// 产品料号2
        /// </summary>
        public string PartNo2 { get; set; }
        /// <summary>
        /// 产品名称2
        /// </summary>
        public string ProductName2 { get; set; }
    }
}
