/*
 * Adds a product name string to the fields inherited from tb_Plan_243.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class tb_Plan_243Model : tb_Plan_243
    {
        /// <summary>
        /// 产品名称
        /// </summary>
        public string PartName { get; set; }
    }
}
