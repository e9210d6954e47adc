/*
 * Extends the tb_KeepItems type with one added KeepLevel string property.
 */
namespace MESClassLibrary.Model
{
    public class KeepItemsModel:EFModel.tb_KeepItems
    {
    	/// <summary>
	    /// 保养等级
	    /// </summary>
        public string KeepLevel { get; set; }
	}
}
