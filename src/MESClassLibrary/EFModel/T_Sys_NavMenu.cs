/*
 * Holds one navigation menu entry as plain properties.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public partial class T_Sys_NavMenu
    {
        public System.Guid MenuID { get; set; }
        public string MenuName { get; set; }
        public string URLStr { get; set; }
        public string ItemPic { get; set; }
        public Nullable<System.Guid> PowerID { get; set; }
        /// <summary>
        /// A null ParentMenuID leaves the entry with no parent menu.
        /// </summary>
        public Nullable<System.Guid> ParentMenuID { get; set; }
        public string IsEnabled { get; set; }
        /// <summary>
        /// OrderNum is a string, so sorting on it compares text: "10" comes before "9".
        /// </summary>
        public string OrderNum { get; set; }
    }
}
