/*
 * Pairs a device with a maintenance item by ID strings, plus nullable creation and update times.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 设备保养项目
    /// </summary>
    public class tb_DeviceKeepItems
    {
        public string ID { get; set; }
        public string DeviceID { get; set; }
        public string KeepItemsID { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
