/*
 * Business rules for color master data: add and update reject a ColorCode that already belongs to
 * a record with a different ID, and delete passes straight through. Queries return an entity, a
 * JSON string for a paged grid or a dropdown, or a DataTable from ColorDAL. Entity work goes
 * through the one BasicBLL<tb_Color> field, while SearchAll and SearchByName create a ColorDAL on
 * each call. Except for GetComboboxData, every method logs exceptions caught in its try block
 * through LogErrBLL and returns false or null instead of throwing, so callers must check the
 * return value.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System.Reflection;

#endregion

namespace MESClassLibrary.BLL.BasicInfo
{
    public class ColorBLL
    {
        /// <summary>
        ///     基础数据的BLL对象
        /// </summary>
        private readonly BasicBLL<tb_Color> Bll = new BasicBLL<tb_Color>();

        /// <summary>
        ///     添加颜色数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Color md)
        {
            try
            {
                //判断颜色是否已存在
                List<tb_Color> colorList = Bll.SearchInfoByKey("ColorCode", md.ColorCode);
                // A null lookup result skips the duplicate check and the add goes ahead.
                if (colorList != null)
                {
                    // Rows that share md's ID are ignored, so only a different record with the
                    // same ColorCode blocks the add; for example, an existing ID 5 with code R01
                    // makes a new ID 7 with R01 return false without writing anything.
                    if (colorList.Where(p => p.ID != md.ID).Count() > 0)
                    {
                        return false;
                    }
                }
                //添加颜色
                return Bll.AddInfo(md);
            }
            catch (Exception ex)
            {
                // The error is logged with the current method's reflection info, and the false
                // return looks the same to callers as a duplicate rejection.
                LogErrBLL.AddInfo(ex.ToString(),MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///     修改颜色数据
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Color md)
        {
            try
            {
                // Loads every color and filters in memory rather than querying by key as AddInfo
                // does; excluding md's own ID lets a record keep its current code.
                List<tb_Color> colorList = Bll.SearchAllInfo().Where(p => p.ColorCode == md.ColorCode && p.ID != md.ID).ToList();
                if (colorList.Count > 0)
                {
                    return false;
                }
                // These column names are plain strings passed with md to BasicBLL.UpdateInfo, so
                // the compiler will not catch a renamed tb_Color property here.
                string[] columns = {"ColorCode", "ID", "Des", "Remark", "CreatedBy"};
                return Bll.UpdateInfo(md, columns);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///     删除颜色
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Color md)
        {
            try
            {
                // There is no check before deleting; the result is whatever BasicBLL.DelInfo
                // reports, or false if it throws.
                return Bll.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///     搜索颜色
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="ColorCode"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string ColorCode)
        {
            try
            {
                string t = "";
                int total = 0;
                List<tb_Color> list = Bll.SearchAllInfo();
                // A null or empty ColorCode means no filter; otherwise the match is a substring
                // match, and String.Contains compares case-sensitively.
                if (!string.IsNullOrEmpty(ColorCode))
                {
                    list = list.Where(p => p.ColorCode.Contains(ColorCode)).ToList();
                }
                // The total is counted after filtering but before paging, so the grid can work out
                // the full page count.
                total = list.Count();
                // Pages are 1-based: page 3 with pagesize 10 gives an offset of 20, so rows 21 to
                // 30 are returned. A non-numeric page or pagesize makes Convert.ToInt32 throw, and
                // the method returns null.
                int timp = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                list = list.Skip(timp).Take(Convert.ToInt32(pagesize)).ToList();

                // The total is sent as a string next to the rows of the current page only.
                JsonDataModel<tb_Color> jsonDataModel = new JsonDataModel<tb_Color>()
                {
                    total = total.ToString(),
                    rows = list
                };

                return jsonDataModel.ScriptSerialize();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        ///     根据ColorID查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Color SearchInfoByID(string id)
        {
            try
            {
                // The id string goes to BasicBLL unchanged; if the call throws, the error is
                // logged and null is returned.
                return Bll.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        ///     获取下拉框数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string t = "";
                List<tb_Color> list = Bll.SearchAllInfo();
                // Options are built from distinct Des values, not from ColorCode, so colors with
                // the same description appear once and the value field carries the description.
                List<string> sizelist = list.Select(c => c.Des).Distinct().ToList();

                List<SelectModel> tplist = new List<SelectModel>();
                foreach (string item in sizelist)
                {
                    SelectModel md = new SelectModel();
                    md.textField = item;
                    md.valueField = item;
                    tplist.Add(md);
                }

                t = tplist.ScriptSerialize();
                return t;
            }
            catch (Exception)
            {
                // Exceptions here are not logged; callers get an empty string instead of a JSON
                // array.
                return "";
            }
        }
        /// <summary>
        /// 查询颜色表数据
        /// </summary>
        /// <returns></returns>
        public DataTable SearchAll()
        {
            // The DAL is created outside the try, so an exception from its constructor is not
            // caught by this method.
            ColorDAL dal = new ColorDAL();
            try
            {
                return dal.SearchInfoAll();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据颜色名称查询颜色数据
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public DataTable SearchByName(string color)
        {
            ColorDAL dal = new ColorDAL();
            try
            {
                // The name goes to ColorDAL unchanged; a failure gives null, not an empty table.
                return dal.SearchByName(color);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}
