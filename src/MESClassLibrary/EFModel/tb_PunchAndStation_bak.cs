/*
 * Holds one record that pairs a station and device with up to fourteen product IDs and their
 * quantities, plus check flags and a serial port name. The class is a bare property bag with no
 * logic, so every value is whatever the caller assigns.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_PunchAndStation_bak
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        /// <summary>
        /// ProductID1 has no Qty property of its own. ProductID2 through ProductID14 each pair with
        /// the Qty of the same number.
        /// </summary>
        public string ProductID1 { get; set; }
        public string ProductID2 { get; set; }
        /// <summary>
        /// Quantities are strings, so callers must parse them before doing any arithmetic.
        /// </summary>
        public string Qty2 { get; set; }
        public string ProductID3 { get; set; }
        public string Qty3 { get; set; }
        public string ProductID4 { get; set; }
        public string Qty4 { get; set; }
        public string ProductID5 { get; set; }
        public string Qty5 { get; set; }
        public string ProductID9 { get; set; }
        public string Qty9 { get; set; }
        public string ProductID10 { get; set; }
        public string Qty10 { get; set; }
        public string ProductID11 { get; set; }
        public string Qty11 { get; set; }
        public System.DateTime? CreateTine { get; set; }
        public string DeviceNo { get; set; }
        public int? IsCheck { get; set; }
        public int? AddressNo { get; set; }
        public string PortName { get; set; }
        public int? CheckDone { get; set; }
        public string ProductID6 { get; set; }
        public string Qty6 { get; set; }
        public string ProductID7 { get; set; }
        public string Qty7 { get; set; }
        public string ProductID8 { get; set; }
        public string Qty8 { get; set; }
        public string ProductID12 { get; set; }
        public string Qty12 { get; set; }
        public string ProductID13 { get; set; }
        public string Qty13 { get; set; }
        public string ProductID14 { get; set; }
        public string Qty14 { get; set; }
    }
}
