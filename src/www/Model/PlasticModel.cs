using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class PlasticModel : tb_Plastic
    {
        /// <summary>
        /// 料号
        /// </summary>
        public string PartNo { get; set; }
        /// <summary>
        /// 工位号
        /// </summary>
        public string StationNo { get; set; }
    }
}
