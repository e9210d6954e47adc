/*
 * Builds the left-hand navigation menu for a user. BuilderLeftMenu loads the menu rows the data
 * layer returns for that user and converts them to Sys_NavMenuInfo. It then passes each row,
 * together with the full list, to BuilderItem. BuilderItem returns a copy of the row with its
 * direct children attached in OrderNum order, or null when the row has no children. As a result,
 * only rows that have children become menu entries.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.User;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

/// <summary>
/// 菜单BLL
/// </summary>
namespace MESClassLibrary.BLL.User
{
    public class Sys_NavMenuService
    {

        #region 构建界面左边导航菜单
        /// <summary>
        ///  构建界面左边导航菜单
        /// </summary>
        public List<Sys_NavMenuInfo> BuilderLeftMenu(string userID)
        {
            try
            {
                List<Sys_NavMenuInfo> NavMenuList = new List<Sys_NavMenuInfo>();
                Sys_NavMenuData data = new Sys_NavMenuData();
                DataTable dt = new DataTable();
                List<Sys_NavMenuInfo> allItem = new List<Sys_NavMenuInfo>();
                dt = data.BuilderLeftMenu(userID);

                allItem = Tool.ConvertTo<Sys_NavMenuInfo>(dt)
               .ToList();

                // Every row is tried, not just roots. With A the parent of B and B the parent of
                // C, the result holds A with [B] and also B with [C].
                foreach (Sys_NavMenuInfo item in allItem)
                {
                    Sys_NavMenuInfo ritem = BuilderItem(item, allItem);
                    if (ritem != null)
                        NavMenuList.Add(ritem);
                }
                return NavMenuList;
            }
            catch (System.Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // Unlike the button service, a failure here yields null, so callers must check for
                // it.
                return null;
            }

        }
        #endregion

        #region 菜单数据列表展示
        /// <summary>
        /// 菜单数据列表展示
        /// </summary>
        public Sys_NavMenuInfo BuilderItem(Sys_NavMenuInfo item, List<Sys_NavMenuInfo> allItem)
        {
            Sys_NavMenuInfo oneitem = new Sys_NavMenuInfo();

            oneitem.ItemPic = item.ItemPic;
            oneitem.MenuID = item.MenuID;
            oneitem.MenuName = item.MenuName;
            oneitem.OrderNum = item.OrderNum;
            oneitem.ParentMenuID = item.ParentMenuID;
            oneitem.PowerID = item.PowerID;
            oneitem.URLStr = item.URLStr;

            List<Sys_NavMenuInfo> subMenuList = new List<Sys_NavMenuInfo>();

            StringBuilder stringBuilder = new StringBuilder();

            List<Sys_NavMenuInfo> sub;

            // Children are found by exact equality of ParentMenuID with this row's MenuID. The
            // child objects are added as they are, and their own children are not looked up here.
            sub = allItem.FindAll(c => c.ParentMenuID == item.MenuID);



            if (sub.Count > 0)
            {
                foreach (Sys_NavMenuInfo subitem in sub.OrderBy(c => c.OrderNum))
                {
                    oneitem.SubNavMenuList.Add(subitem);
                }
            }
            // A row with no matching children, such as a leaf page, gives null and is dropped by
            // BuilderLeftMenu.
            if (oneitem.SubNavMenuList.Count == 0)
            {
                return null;
            }
            else
            {
                return oneitem;
            }
        }
        #endregion

    }
}
