/*
 * Returns one page of colour-adding records as JSON for a grid. Every record is loaded through the
 * generic BasicBLL and then narrowed in memory by substring matches on bucket code and paint code.
 * The matches are counted and cut to the requested page. The output carries the pre-paging total
 * as a string plus the page rows, with dates written as yyyy-MM-dd HH:mm:ss.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.Painting
{
    public class BucketStateBLL
    {
        BasicBLL<tb_AddColorRecord> db = new BasicBLL<tb_AddColorRecord>();
        public string SearchInfo(string page, string pageSize, string bucketCode, string paintCode)
        {
            try
            {
                string json = "[]";
                int count = 0;
                List<tb_AddColorRecord> list = null;

                // Filtering below runs on this in-memory list, so each call reads every record
                // first.
                list = db.SearchAllInfo().ToList().Select(p => p).ToList();
                if (!string.IsNullOrWhiteSpace(bucketCode))
                {
                    list = list.Where(p => p.BucketCode.Contains(bucketCode)).ToList();
                }
                // Both filters apply together, so a row must contain both codes when both are
                // given.
                if (!string.IsNullOrWhiteSpace(paintCode))
                {
                    list = list.Where(p => p.PaintCode.Contains(paintCode)).ToList();
                }              

                if (list.Count > 0)
                {
                    count = list.Count;
                    // page and pageSize arrive as strings: page 3 with size 20 skips 40 rows and
                    // takes the next 20, and a non-numeric value throws into the catch.
                    int skipCount = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pageSize);
                    list = list.Skip(skipCount).Take(Convert.ToInt32(pageSize)).ToList();

                    JsonDataModel<tb_AddColorRecord> test = new JsonDataModel<tb_AddColorRecord>();
                    test.total = count.ToString();
                    test.rows = list;

                    IsoDateTimeConverter timeConverter = new IsoDateTimeConverter();
                    timeConverter.DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

                    json = JsonConvert.SerializeObject(test, Formatting.Indented, timeConverter);
                }
                return json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // Errors yield an empty string, unlike the "[]" returned when nothing matches.
                return "";
            }
        }


    }
}
