namespace MESClassLibrary.Model
{
    /// <summary>
    /// 设备相关
    /// </summary>
    public class DeviceModel : EFModel.tb_Device
    {
        /// <summary>
        /// 工站编号
        /// </summary>
        public string StationNo { get; set; }
    }
}
