/*
 * Adds a product name string to the fields inherited from tb_Plan_Punch.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class tb_Plan_PunchModel : tb_Plan_Punch
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PartName { get; set; }
    }
}
