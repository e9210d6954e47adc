/*
 * Holds one paint record as plain settable properties with no logic or validation.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_PaintInfo
    {
        public int ID { get; set; }
        public string PaintCode { get; set; }
        public string PaintName { get; set; }
        public string PaintModel { get; set; }
        public string UnitCode { get; set; }
        public string CarModelCode { get; set; }
        /// <summary>
        /// IsUsing is an int, not a bool, so any integer value is accepted.
        /// </summary>
        public int IsUsing { get; set; }
        /// <summary>
        /// CreateTime is not nullable and defaults to DateTime.MinValue when it is never set.
        /// </summary>
        public System.DateTime CreateTime { get; set; }
    }
}
