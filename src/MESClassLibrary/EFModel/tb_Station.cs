/*
 * Plain station row with a number, a line ID, a description and an IsClosed flag held as a
 * nullable int.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 工位
    /// </summary>
    public class tb_Station
    {
        public string StationID { get; set; }
        public string StationNo { get; set; }
        public string LineID { get; set; }
        public int? IsClosed { get; set; }
        public string Des { get; set; }
    }
}
