/*
 * Serves production-line records to callers as JSON strings or booleans, and leaves storage to a
 * generic BasicBLL over tb_Line. Queries load every line, then filter, page and map them in
 * memory. Add and update first refuse a LineName already held by another LineID. Failures are
 * caught and turned into an empty string or false. Most handlers log through LogErrBLL, but
 * GetComboboxData does not, so callers do not see the exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class LineBLL
    {
        /// <summary>
        /// Single data-access helper, built in the constructor and shared by every method of the
        /// instance.
        /// </summary>
        private BasicBLL<tb_Line> lineBll;

        public LineBLL()
        {
            lineBll = new BasicBLL<tb_Line>();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public string SearchInfo(string page, string pagesize, string LineName, string PlaceID, string userID)
        {
            try
            {
                string strData = "";
                int RowCount = 0;//总记录数
                List<tb_Line> myData = lineBll.SearchAllInfo();

                // Both filters run in memory on the full table. PlaceID must match exactly,
                // LineName is a substring match, and an empty argument turns that filter off.
                if (!string.IsNullOrEmpty(PlaceID))
                {
                    myData = myData.Where(p => p.PlaceID == PlaceID).ToList();
                }
                if (!string.IsNullOrEmpty(LineName))
                {
                    myData = myData.Where(p => p.LineName.Contains(LineName)).ToList();
                }
                // With no matching rows the method returns an empty string, not a JSON object with
                // zero rows.
                if (myData.Count > 0)
                {
                    // The total is taken before paging, so it counts every match and not just the
                    // current page.
                    RowCount = myData.Count;
                    // page is 1-based: page 3 with pagesize 20 gives index 40, so rows 41 to 60
                    // are returned. A non-numeric page or pagesize throws here and lands in the
                    // catch, which yields an empty string.
                    int index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    myData = myData.Skip(index).Take(Convert.ToInt32(pagesize)).ToList();
                    List<LineModel> MyModels = new List<LineModel>();
                    BasicBLL<tb_Place> blObj = new BasicBLL<tb_Place>();
                    // All places are loaded once per call and then matched to each row below,
                    // instead of one lookup per line.
                    List<tb_Place> PlaceList = blObj.SearchAllInfo().ToList();
                    foreach (var item in myData)
                    {
                        LineModel md = Tool.Mapper<LineModel, tb_Line>(item);

                        tb_Place place = PlaceList.FirstOrDefault(p => p.PlaceID == item.PlaceID);
                        // A line whose PlaceID matches no place is still returned, just without a
                        // place name from this lookup.
                        if (place != null)
                        {
                            md.PlaceName = place.PlaceName;
                        }

                        MyModels.Add(md);
                    }
                    strData = JSONTools.ScriptSerialize<JsonDataModel<LineModel>>(new
                    JsonDataModel<LineModel>() { total = RowCount.ToString(), rows = MyModels }); 
                }
                return strData;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 添加产线
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Line md)
        {
            try
            {
                // A row with the same LineName but a different LineID counts as a duplicate, so
                // the add is refused with false. A null result from the key search skips the
                // check.
                List<tb_Line> lstMes = lineBll.SearchInfoByKey("LineName", md.LineName);
                if (lstMes != null)
                {
                    if (lstMes.Where(p => p.LineID != md.LineID).Count() > 0)
                    {
                        return false;
                    }
                }
                return lineBll.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 编辑产线
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Line md)
        {
            try
            {
                // Name uniqueness is checked against the full table and excludes the record being
                // edited, so saving with an unchanged name still passes.
                List<tb_Line> oldData = lineBll.SearchAllInfo().ToList();
                List<tb_Line> nowData = oldData.Where(p => p.LineName == md.LineName && p.LineID != md.LineID).ToList();
                if (nowData.Count > 0)
                {
                    return false;
                }

                string[] noFields = new string[] { "LineID", "LineName", "Remark" };
                return lineBll.UpdateInfo(md, noFields);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除产线
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(tb_Line md)
        {
            try
            {
                // The outcome is whatever BasicBLL.DelInfo returns; an exception is logged and
                // reported as false.
                return lineBll.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 下拉框使用
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string strData = "";
                // Returns every line unfiltered. Unlike the other methods, an exception here is
                // swallowed without logging and gives an empty string.
                List<tb_Line> list = lineBll.SearchAllInfo().ToList();
                strData = JSONTools.ScriptSerialize(list);
                return strData;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
    }
}
