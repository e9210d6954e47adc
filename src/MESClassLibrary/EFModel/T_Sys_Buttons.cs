/*
 * Holds one button record, tied to a power and a menu, as plain properties.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_Buttons
    {
        public System.Guid BtnID { get; set; }
        public string BtnName { get; set; }
        public string ItemPic { get; set; }
        /// <summary>
        /// PowerID and MenuID are nullable, so a button may have neither link.
        /// </summary>
        public Nullable<System.Guid> PowerID { get; set; }
        public Nullable<System.Guid> MenuID { get; set; }
        public string MenuName { get; set; }
        /// <summary>
        /// IsEnabled is a string, so no fixed set of values is enforced.
        /// </summary>
        public string IsEnabled { get; set; }
        public string BtnCode { get; set; }
    }
}
