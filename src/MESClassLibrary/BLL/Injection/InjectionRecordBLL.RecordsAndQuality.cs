/*
 * Business logic for injection records. Add, update, delete and lookup go through the generic
 * BasicBLL wrapper, and a paged search queries the EF context directly and attaches station
 * numbers. Two monthly yield views build their data from the DataTable returned by timeDAL. They
 * aggregate the same way: for each calendar day of the month containing the given date, they sum
 * Quantity and BadQuantity and derive a good percentage. One renders chart XML; the other fills an
 * EcharBarModel. Most methods catch exceptions, log them through LogErrBLL and return false or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using MESClassLibrary.EFModel;
using System.Reflection;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Injection
{
    public partial class InjectionRecordBLL
    { 
        /// <summary>
        /// Entity context that SearchInfoAll queries directly, bypassing BasicBLL.
        /// </summary>
        WELVENEXEntities DBEnties;//MES DB链接实体

        #region 字段 
        /// <summary>
        /// Generic data wrapper for tb_Injection_Record, used by the add, update, delete and lookup
        /// methods.
        /// </summary>
        private BasicBLL<tb_Injection_Record> BasicBLL;
        /// <summary>
        /// Supplies the raw per-record DataTable that both yield methods aggregate via
        /// SearchByTime.
        /// </summary>
        InjectionRecordDAL timeDAL; 
        
        #endregion

        #region bll
        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Injection_Record md)
        {
            try
            {
                //查询当日记录是否重复
                List<tb_Injection_Record> lstRecord = BasicBLL.SearchInfoByKey("RecordDate", md.RecordDate);    
                if (lstRecord != null && lstRecord.Count>0)
                {
                    if (lstRecord.Where(e=>e.TID==md.TID).Count()>0)
                    {
                        // A duplicate returns false exactly like a failure, so callers cannot tell
                        // the two apart.
                        return false;
                    }
                }

                // Reached only when no record on the same RecordDate carries the same TID.
                return BasicBLL.AddInfo(md);
            }
            catch (Exception ex)
            {
                // Any exception is logged with the current method name and reported to the caller
                // as false.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Injection_Record md)
        {
            try
            {
                // Only these named columns are handed to BasicBLL.UpdateInfo along with md; unlike
                // AddInfo, no duplicate TID check is made here.
                return BasicBLL.UpdateInfo(md, "StationID", "StationName", "IMO", "TID", "RecordDate", "Remark", "UpdateDate");
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
       
        /// <summary>
        /// 删除信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Injection_Record md)
        {
            try
            {
                // Deletion is delegated entirely to BasicBLL; errors are logged and turned into
                // false.
                return BasicBLL.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询信息All
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="StationID"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string StartTime, string EndTime, string StationID)
        {
            try
            {
                // Stays "[]" when nothing matches, so an empty result is a bare JSON array while a
                // non-empty one is an object with total and rows.
                string str = "[]";
                int RowsCount = 0;

                // Unparsable start or end strings throw here, which the catch turns into a null
                // return.
                DateTime stime = Convert.ToDateTime(StartTime);
                DateTime etime = Convert.ToDateTime(EndTime);
                // Date range is inclusive at both ends and filtered in the database; the station
                // filter below runs in memory on the loaded list.
                List<tb_Injection_Record> List = DBEnties.tb_Injection_Record.Where(e => e.RecordDate >= stime && e.RecordDate <= etime ).ToList();
                if (!string.IsNullOrEmpty(StationID))
                {
                    List = List.Where(e=>e.StationID==StationID).ToList();
                }
                List<Injection_RecordModel> ListModel = new List<Injection_RecordModel>();
                // Paging and serialization happen only when at least one record matched.
                if (List.Count > 0)
                {
                    // This local shadows the BasicBLL field; all stations are loaded once so each
                    // record is matched in memory rather than queried individually.
                    BasicBLL<tb_Station> BasicBLL = new BasicBLL<tb_Station>();
                    List<tb_Station> ListTheatre = BasicBLL.SearchAllInfo();

                    foreach (var item in List)
                    {
                        Injection_RecordModel Model = Tool.Mapper<Injection_RecordModel, tb_Injection_Record>(item);
                        // When no station has the record's StationID, StationNo keeps whatever
                        // value the mapper left.
                        tb_Station theatre = ListTheatre.Where(e => e.StationID == item.StationID).FirstOrDefault();
                        if (theatre != null)
                        {
                            Model.StationNo = theatre.StationNo;
                        }
                        ListModel.Add(Model);
                    }

                    // Total is taken before paging so the grid can show the full match count.
                    RowsCount = ListModel.Count;

                    // Example: page "2", pagesize "10" gives skip 10 and take 10, i.e. rows 11 to
                    // 20; page "0" gives a negative skip, which Skip treats as zero.
                    int skip = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    ListModel = ListModel.Skip(skip).Take(Convert.ToInt32(pagesize)).ToList();
                    str = JSONTools.ScriptSerialize(new JsonDataModel<Injection_RecordModel> { total = RowsCount.ToString(), rows = ListModel });
                }

                return str;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Null on error is distinct from the "[]" returned for no matches.
                return null;
            }
        }
          
        /// <summary>
        /// 查询信息All
        /// </summary>
        /// <returns></returns>
        public List<tb_Injection_Record> SearchAll()
        {
            try
            {
                // Unlike the other methods, exceptions here are swallowed without logging.
                List<tb_Injection_Record> list = BasicBLL.SearchAllInfo().ToList();
                  
                return list;
            }
            catch (Exception)
            {

                return null;
            }
        }
        /// <summary>
        /// 根据ID查询信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Injection_Record SearchInfoByID(string id)
        {
            try
            {
                // Lookup is delegated to BasicBLL; errors are logged and yield null.
                return BasicBLL.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 历史一次良率图
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public string SearchQualifiedDay(string StartTime)
        {
            try
            {
                DateTime dtmp = Convert.ToDateTime(StartTime);
                // Number of days in the month of StartTime, from the current UI culture's
                // calendar; this fixes the length of every series below.
                int dayNo = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(dtmp.Year, dtmp.Month);//当前月天数

                StringBuilder sb = new StringBuilder(100);

                // Query range runs from day 1 to the last day of that month, both formatted as
                // yyyy-MM-dd, regardless of which day StartTime names.
                DataTable dt = timeDAL.SearchByTime(Convert.ToDateTime(dtmp.Year + "-" + dtmp.Month + "-1").ToString("yyyy-MM-dd"), Convert.ToDateTime(dtmp.Year + "-" + dtmp.Month + "-" + dayNo).ToString("yyyy-MM-dd"));

                // With no rows the StringBuilder stays empty, so an empty string is returned
                // rather than null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    List<string> xarr = new List<string>();//横坐标
                    List<double> OneQualifiedNoarr = new List<double>();//良品数arr
                    List<double> OneBadNoarr = new List<double>();//不良品数arr
                    List<double> OneWaterarr = new List<double>();//良率arr
                    // Exactly one entry per day is added to each list, so days without records
                    // still appear with zero values.
                    for (int i = 0; i < dayNo; i++)
                    {
                        double tempOneQuantity = 0;//一次良数
                        double tempOneBadQuantity = 0;//一次不良数
                        double tempOneWater = 0;//总数
                        
                        xarr.Add((i + 1) + "号");
                        string nowTime = Convert.ToDateTime(dtmp.Year + "-" + dtmp.Month + "-" + (i + 1)).ToString("yyyy-MM-dd");
                        // Rows are matched by formatting RecordDate as yyyy-MM-dd; both strings
                        // have the same length, so Contains acts as equality.
                        IEnumerable<DataRow> row = dt.AsEnumerable().Where(c => c.Field<DateTime>("RecordDate").ToString("yyyy-MM-dd").Contains(nowTime));

                        // Sum over an empty match yields 0, which keeps record-free days at zero.
                        tempOneQuantity = row.Sum(c => c.Field<int>("Quantity"));
                        tempOneBadQuantity = row.Sum(c => c.Field<int>("BadQuantity"));

                        // Total is good plus bad, the denominator of the yield percentage.
                        tempOneWater = tempOneQuantity + tempOneBadQuantity;

                        OneQualifiedNoarr.Add(tempOneQuantity);
                        OneBadNoarr.Add(tempOneBadQuantity);

                        if (tempOneWater > 0)
                        {
                            // Example: 996 good and 4 bad give 996/1000*100 = 99.6, rounded to two
                            // decimals.
                            OneWaterarr.Add(Math.Round((tempOneQuantity / tempOneWater) * 100, 2));
                        }
                        else
                        {
                            // A zero total records 0 instead of dividing by zero.
                            OneWaterarr.Add(0);
                        }

                    }


                    //图表有多个坐标轴
                    sb.Append(" <chart palette='4' caption='月合格率统计' xaxisname='时间' yaxisname='百分比' showvalues='0' numdivlines='9' labeldisplay='WRAP' legendborderalpha='0' yaxismaxvalue='100' bgcolor='ADB6C4, ffffff' bgAngle='270'> ");


                    //设置坐标轴
                    sb.Append(" ");
                    // Category labels are day numbers with the 号 suffix, in day order, aligned
                    // with every dataset below.
                    sb.Append("<categories>");

                    foreach (string s in xarr)
                    {
                        sb.Append("<set value='" + s + "'/>");
                    }
                    sb.Append("</categories>");

                    sb.Append(" ");
                    sb.Append("<dataset seriesname='合格数'>");
                    foreach (double d in OneQualifiedNoarr)
                    {
                        double tempd = (double)d;
                        sb.Append("<set value='" + tempd + "'/>");
                    }
                    sb.Append("</dataset>");

                    sb.Append(" ");
                    sb.Append("<dataset seriesname='不良数'>");
                    foreach (double d in OneBadNoarr)
                    {
                        double tempd = (double)d;
                        sb.Append("<set value='" + tempd + "'/>");
                    }
                    sb.Append("</dataset>");

                    sb.Append(" ");
                    // Yield percentages are drawn against the secondary axis, separate from the
                    // raw counts.
                    sb.Append("<dataset seriesname='好品率' parentYAxis='S'>");
                    foreach (double d in OneWaterarr)
                    {
                        double tempd = (double)d;
                        sb.Append("<set value='" + tempd + "' />");
                    }
                    sb.Append("</dataset>");

                    sb.Append(" ");
                    // Target series is the constant 99.6 repeated once per day; the loop only
                    // supplies the count.
                    sb.Append("<dataset seriesname='目标良率' parentYAxis='S'>");
                    foreach (double d in OneWaterarr)
                    {
                        double tempd = (double)d;
                        sb.Append("<set value='99.6' />");
                    }
                    sb.Append("</dataset>");

                    // Caption styling, then the closing chart tag that pairs with the opening one
                    // above.
                    sb.Append("<styles><definition><style name='CaptionFont' type='font' color='666666' size='15' bold='0' /></definition><application><apply toobject='CAPTION' styles='CaptionFont' /></application></styles></chart>");
                }


                return sb.ToString();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 历史一次良率图
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        public EcharBarModel SearchQualifiedDayBar(string StartTime)
        {
            try
            {
                // Returned as-is, with its lists unset, when the month has no rows; null is
                // returned only on exceptions.
                EcharBarModel emodel = new EcharBarModel();
                 
                DateTime dtmp = Convert.ToDateTime(StartTime);
                int dayNo = Thread.CurrentThread.CurrentUICulture.Calendar.GetDaysInMonth(dtmp.Year, dtmp.Month);//当前月天数

                StringBuilder sb = new StringBuilder(100);

                // Same month-wide query range as SearchQualifiedDay: first to last day of
                // StartTime's month.
                DataTable dt = timeDAL.SearchByTime(Convert.ToDateTime(dtmp.Year + "-" + dtmp.Month + "-1").ToString("yyyy-MM-dd"), Convert.ToDateTime(dtmp.Year + "-" + dtmp.Month + "-" + dayNo).ToString("yyyy-MM-dd"));

                if (dt != null && dt.Rows.Count > 0)
                {
                    List<string> xarr = new List<string>();//横坐标
                    List<double> OneQualifiedNoarr = new List<double>();//良品数arr
                    List<double> OneBadNoarr = new List<double>();//不良品数arr
                    List<double> OneWaterarr = new List<double>();//良率arr
                    List<double> OneTargetarr = new List<double>();//目标良率arr
                    for (int i = 0; i < dayNo; i++)
                    {
                        double tempOneQuantity = 0;//一次良数
                        double tempOneBadQuantity = 0;//一次不良数
                        double tempOneWater = 0;//总数


                        xarr.Add((i + 1) + "号");
                        string nowTime = Convert.ToDateTime(dtmp.Year + "-" + dtmp.Month + "-" + (i + 1)).ToString("yyyy-MM-dd");
                        // Per-day match and sums mirror SearchQualifiedDay, so both views report
                        // identical numbers for the same month.
                        IEnumerable<DataRow> row = dt.AsEnumerable().Where(c => c.Field<DateTime>("RecordDate").ToString("yyyy-MM-dd").Contains(nowTime));

                        tempOneQuantity = row.Sum(c => c.Field<int>("Quantity"));
                        tempOneBadQuantity = row.Sum(c => c.Field<int>("BadQuantity"));

                        tempOneWater = tempOneQuantity + tempOneBadQuantity;

                        OneQualifiedNoarr.Add(tempOneQuantity);
                        OneBadNoarr.Add(tempOneBadQuantity);
                        if (tempOneWater > 0)
                        {
                            OneWaterarr.Add(Math.Round((tempOneQuantity / tempOneWater) * 100, 2));
                        }
                        else
                        {
                            OneWaterarr.Add(0);
                        }

                    }


                    // Builds a target list of the same length as the yield list, every entry 99.6.
                    foreach (double d in OneWaterarr)
                    {
                        double tempd = (double)d;
                        OneTargetarr.Add(99.6);
                    }


                    
                    // Only day labels, yield percentages and target are exposed; the good and bad
                    // count lists are computed but not placed on the model.
                    emodel.categories = xarr;
                    emodel.QualifiedData = OneWaterarr;
                    emodel.TargetData = OneTargetarr;
                }


                return emodel;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Exceptions are logged and give null, unlike the empty model returned when no
                // rows exist.
                return null;
            }
        }
        #endregion
    }
}
