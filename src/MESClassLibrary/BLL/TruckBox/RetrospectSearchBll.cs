/*
 * Runs the barcode trace query through RetrospectSearchDal and maps the returned table onto
 * RetrospectModel objects. It returns one page of them as JSON, with the full match count in total
 * and dates formatted as yyyy-MM-dd HH:mm:ss.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.TruckBox;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MESClassLibrary.BLL.TruckBox
{
    public class RetrospectSearchBll
    {
        RetrospectSearchDal da = new RetrospectSearchDal();

        /// <summary>
        /// 条码追溯查询
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pageSize, string barCode, string startTime, string endTime)
        {
            try
            {
                string str = "[]";
                int count = 0;
                List<RetrospectModel> list = null;

                // The DAL returns null when its query fails, so a failure here looks the same as
                // no rows and ends as "[]".
                DataTable dtlist = da.SearchInfo(barCode, startTime, endTime);
                if (dtlist != null && dtlist.Rows.Count > 0)
                {
                    // CommonTools.ConvertTo maps table rows onto the model; list stays null for an
                    // empty table, which the next check covers.
                    list = CommonTools.ConvertTo<RetrospectModel>(dtlist).ToList();       
                }

                if (list != null && list.Count > 0)
                {
                    count = list.Count;
                    // Paging happens after the whole result is loaded: page 1 with size 15 skips 0
                    // and takes 15, while page 2 skips 15.
                    int skipCount = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pageSize);
                    list = list.Skip(skipCount).Take(Convert.ToInt32(pageSize)).ToList();

                    JsonDataModel<RetrospectModel> test = new JsonDataModel<RetrospectModel>();
                    test.total = count.ToString();
                    test.rows = list;

                    IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                    timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

                    str = JsonConvert.SerializeObject(test, Formatting.Indented, timeConverter);
                }          
                
                return str;
            }
            catch (Exception ex)
            {
                // Bad page values or a mapping error end here and give an empty string instead of
                // JSON.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return "";
            }
        }

    }

}
