/*
 * Menu item that nests items of its own type in SubNavMenuList, which starts as an empty list so
 * Add works at once; OrderNum is a string, so sorting by it puts "10" before "9".
 */
using System;
using System.Collections.Generic;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 左侧导航菜单项
    /// </summary>
    public class Sys_NavMenuInfo
    {
        public Guid? MenuID { get; set; }
        public string MenuName { get; set; }
        public string URLStr { get; set; }
        public string ItemPic { get; set; }
        public Guid? PowerID { get; set; }
        public Guid? ParentMenuID { get; set; }
        public string OrderNum { get; set; }
        public List<Sys_NavMenuInfo> SubNavMenuList { get; set; } = new List<Sys_NavMenuInfo>();
    }
}
