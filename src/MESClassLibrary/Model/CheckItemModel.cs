/*
 * Adds a DeviceName string to everything tb_CheckItem carries.
 */
namespace MESClassLibrary.Model
{
    /// <summary>
    /// 设备点检项（含设备名称）
    /// </summary>
    public class CheckItemModel : EFModel.tb_CheckItem
    {
        public string DeviceName { get; set; }
    }
}
