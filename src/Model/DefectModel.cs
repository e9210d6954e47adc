using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 不良现象Model相关
    /// </summary>
    public class DefectModel : tb_Defect
    {
        /// <summary>
        /// 线别名称
        /// </summary>
        public string LineName { get; set; }
    }
}
