/*
 * Holds one part master record as plain settable properties with no logic or validation. The class
 * is partial, so other declarations of it may add members.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class TES_PART_MSTR
    {
        /// <summary>
        /// The identifier is a string rather than a System.Guid, so any text is accepted.
        /// </summary>
        public string GUID { get; set; }
        public string PartCode { get; set; }
        public string Desc1 { get; set; }
        public string Desc2 { get; set; }
        public string Um { get; set; }
        public string ProdLine { get; set; }
        /// <summary>
        /// AddDate is kept as text with no enforced format, while CreatTime is a nullable DateTime
        /// that stays null until assigned.
        /// </summary>
        public string AddDate { get; set; }
        public string PartType { get; set; }
        public string Status { get; set; }
        public string Qgrade { get; set; }
        public string InventoryCode { get; set; }
        public string UID { get; set; }
        public string Remark { get; set; }
        public string TaskID { get; set; }
        public string Domain { get; set; }
        public string Site { get; set; }
        public Nullable<System.DateTime> CreatTime { get; set; }
    }
}
