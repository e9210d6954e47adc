/*
 * Maps one station row keyed by a text ID of up to 50 characters, holding a first product ID and
 * then thirteen product ID and quantity pairs numbered 2 to 14, plus a creation time, device
 * number, check flags, an address number and a port name.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PunchAndStation
    {
        [Key]
        [StringLength(50)]
        public string ID { get; set; }

        /// <summary>
        /// StationID, like every product ID here, is text of up to 50 characters.
        /// </summary>
        [StringLength(50)]
        public string StationID { get; set; }

        /// <summary>
        /// ProductID1 has no matching Qty1; the quantities start at Qty2.
        /// </summary>
        [StringLength(50)]
        public string ProductID1 { get; set; }

        [StringLength(50)]
        public string ProductID2 { get; set; }

        /// <summary>
        /// Each quantity is stored as text, not a number, so reading one as a count needs parsing;
        /// for example a Qty2 of "12" must become 12 before any arithmetic.
        /// </summary>
        [StringLength(50)]
        public string Qty2 { get; set; }

        [StringLength(50)]
        public string ProductID3 { get; set; }

        [StringLength(50)]
        public string Qty3 { get; set; }

        [StringLength(50)]
        public string ProductID4 { get; set; }

        [StringLength(50)]
        public string Qty4 { get; set; }

        [StringLength(50)]
        public string ProductID5 { get; set; }

        [StringLength(50)]
        public string Qty5 { get; set; }

        /// <summary>
        /// Declaration order jumps from slot 5 to slot 9 here; slots 6 to 8 follow CheckDone and
        /// slots 12 to 14 close the class, so the number in the name, not the position, identifies
        /// a slot.
        /// </summary>
        [StringLength(50)]
        public string ProductID9 { get; set; }

        [StringLength(50)]
        public string Qty9 { get; set; }

        [StringLength(50)]
        public string ProductID10 { get; set; }

        [StringLength(50)]
        public string Qty10 { get; set; }

        [StringLength(50)]
        public string ProductID11 { get; set; }

        [StringLength(50)]
        public string Qty11 { get; set; }

        /// <summary>
        /// CreateTine, as spelled, is the only timestamp here and is nullable.
        /// </summary>
        public DateTime? CreateTine { get; set; }

        [StringLength(50)]
        public string DeviceNo { get; set; }

        /// <summary>
        /// IsCheck, AddressNo and CheckDone are nullable ints, so any of them may be NULL rather
        /// than 0.
        /// </summary>
        public int? IsCheck { get; set; }

        public int? AddressNo { get; set; }

        [StringLength(50)]
        public string PortName { get; set; }

        public int? CheckDone { get; set; }

        [StringLength(50)]
        public string ProductID6 { get; set; }

        [StringLength(50)]
        public string Qty6 { get; set; }

        [StringLength(50)]
        public string ProductID7 { get; set; }

        [StringLength(50)]
        public string Qty7 { get; set; }

        [StringLength(50)]
        public string ProductID8 { get; set; }

        [StringLength(50)]
        public string Qty8 { get; set; }

        [StringLength(50)]
        public string ProductID12 { get; set; }

        [StringLength(50)]
        public string Qty12 { get; set; }

        [StringLength(50)]
        public string ProductID13 { get; set; }

        [StringLength(50)]
        public string Qty13 { get; set; }

        [StringLength(50)]
        public string ProductID14 { get; set; }

        [StringLength(50)]
        public string Qty14 { get; set; }
    }
}
