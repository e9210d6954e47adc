/*
 * Holds a button's code, name, picture and IDs, plus its menu and power links, as plain settable
 * properties.
 */
namespace MESClassLibrary.Model
{
    using System;

    public class Sys_Buttons
    {
        public string BtnCode { get; set; }

        public Guid BtnID { get; set; }

        public string BtnName { get; set; }

        public string ItemPic { get; set; }

        public Guid MenuID { get; set; }

        public string MenuName { get; set; }

        public Guid PowerID { get; set; }

        /// <summary>
        /// The enabled flag is stored as text, not as a boolean.
        /// </summary>
        public string IsEnabled { get; set; }
    }
}
