namespace MESClassLibrary.Model
{
    /// <summary>
    /// 常规巡检保存版本号Model
    /// </summary>
    public class CommonlyInspectionVersionModel : EFModel.tb_CommonlyInspectionVersion
    {
        /// <summary>
        /// 线别ID
        /// </summary>
        public string LineID { get; set; }
        /// <summary>
        /// 线别名称
        /// </summary>
        public string LineName { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        public string IsUseingName { get; set; }
    }
}
