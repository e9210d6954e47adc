/*
 * Maps a device; its DeviceID key is declared in WELVENEXEntities because convention would look
 * for ID or tb_DeviceID.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 设备
    /// </summary>
    public class tb_Device
    {
        public string DeviceID { get; set; }
        public string DeviceNo { get; set; }
        public string DeviceName { get; set; }
        public string StationID { get; set; }
        public string Remark { get; set; }
        public string IP { get; set; }
    }
}
