/*
 * Holds one row linking a station ID to a cylinder ID, both plain strings.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class tb_StationAndCylinder
    {
        public string ID { get; set; }
        public string StationID { get; set; }
        public string CylinderID { get; set; }
        /// <summary>
        /// Both timestamps are nullable, so a row may carry either, both or neither.
        /// </summary>
        public Nullable<System.DateTime> Time1 { get; set; }
        public Nullable<System.DateTime> Time2 { get; set; }
    }
    
}
