/*
 * Reads inspection records through the data-access object and reshapes them for three uses. The
 * first is paged JSON with up to three inspections per barcode on one row. The second is paged
 * JSON of the repair list. The third is an unpaged table of strings for export. Each method
 * fetches a DataTable, turns it into tb_InspectResult objects with Tool.ConvertTo, and reshapes
 * them. Any exception is logged with LogErrBLL and replaced by an empty string or null, so callers
 * never see the exception itself.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MESClassLibrary.BLL;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.Check;
using System.Reflection;
using System.Runtime.CompilerServices;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
namespace MESClassLibrary.BLL.Check
{
    /// <summary>
    /// 外观检验记录
    /// </summary>
    public partial class InspectResultBLL
    {
        /// <summary>
        /// Every search method reads from this object, so it must be assigned before any of them
        /// runs; if it is null, the resulting exception is caught and the caller gets the method's
        /// failure value.
        /// </summary>
        InspectResultDAL inspectResultDAL;
        WELVENEXEntities welvenexEntities;
        BasicBLL<tb_InspectResult> basicBLL;

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="position">线体</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string SearchInfo(string page, string pagesize, string StartTime, string EndTime, string position, string inspectResult)
        {
            // Any failure, such as a FormatException when page or pagesize is not numeric, leaves
            // the try block; the catch logs it and returns an empty string.
            try
            {
                string index = "";
                // This preset message is the reply when the page has no rows; it differs from the
                // empty string returned on error.
                index = Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE56;
                // The total comes from its own query with the same four filters, so it describes
                // the whole filtered set, while the table below holds only the requested page.
                int count = inspectResultDAL.SearchCount(StartTime, EndTime, position, inspectResult);
                DataTable dt = inspectResultDAL.SearchByPage(Convert.ToInt32(page),
                    Convert.ToInt32(pagesize), StartTime, EndTime, position, inspectResult);
                if (dt != null && dt.Rows.Count > 0)
                {
                    IList<tb_InspectResult> l_IR = Tool.ConvertTo<tb_InspectResult>(dt);
                    List<InspectResultGroup> l_IRgroup = new List<InspectResultGroup>();
                    // These are the distinct barcodes in the order they first appear on this page;
                    // each one becomes exactly one output row.
                    List<string> l_group = l_IR.GroupBy(s => s.barcode).Select(g => g.Key).ToList();
                    foreach (var item in l_group)
                    {
                        // Sorting by createTime puts the oldest record first, so slot 1 is the
                        // earliest inspection; records at 09:00, 08:00 and 10:00 fill slots 1, 2
                        // and 3 with 08:00, 09:00 and 10:00.
                        List<tb_InspectResult> l_IR_barcode = l_IR.Where(s => s.barcode == item).OrderBy(u => u.createTime).ToList();

                        if (l_IR_barcode.Count > 0)
                        {
                            InspectResultGroup irg = new InspectResultGroup();
                            // With three or more records only the earliest three are placed in
                            // slots, and a fourth or later record does not appear. The shared
                            // fields (barcode, side, position, station, shift, product) come from
                            // the earliest record.
                            if (l_IR_barcode.Count >= 3)
                            {
                                irg.barcode = l_IR_barcode[0].barcode;
                                irg.side = l_IR_barcode[0].side;
                                irg.position = l_IR_barcode[0].position;
                                irg.stationNo = l_IR_barcode[0].stationNo;
                                irg.workClass = l_IR_barcode[0].workClass;
                                irg.productInfo = l_IR_barcode[0].productInfo;
                                irg.productOption = l_IR_barcode[0].productOption;
                                irg.inspectResult_1 = l_IR_barcode[0].inspectResult;
                                irg.damnPosition_1 = l_IR_barcode[0].damnPosition;
                                irg.reason_1 = l_IR_barcode[0].reason;
                                // The time is rendered to a string, parsed back to a DateTime,
                                // then formatted with the preset pattern, so all three slots use
                                // the same display format.
                                irg.createTime_1 = Convert.ToDateTime(l_IR_barcode[0].createTime.ToString()).ToString(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE816);

                                irg.inspectResult_2 = l_IR_barcode[1].inspectResult;
                                irg.damnPosition_2 = l_IR_barcode[1].damnPosition;
                                irg.reason_2 = l_IR_barcode[1].reason;
                                irg.createTime_2 = Convert.ToDateTime(l_IR_barcode[1].createTime.ToString()).ToString(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE816);

                                irg.inspectResult_3 = l_IR_barcode[2].inspectResult;
                                irg.damnPosition_3 = l_IR_barcode[2].damnPosition;
                                irg.reason_3 = l_IR_barcode[2].reason;
                                irg.createTime_3 = Convert.ToDateTime(l_IR_barcode[2].createTime.ToString()).ToString(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE816);
                                l_IRgroup.Add(irg);
                            }

                            // The three count branches do not overlap, so each barcode is added
                            // once; with two records the slot-3 fields keep their defaults.
                            if (l_IR_barcode.Count == 2)
                            {
                                irg.barcode = l_IR_barcode[0].barcode;
                                irg.side = l_IR_barcode[0].side;
                                irg.position = l_IR_barcode[0].position;
                                irg.stationNo = l_IR_barcode[0].stationNo;
                                irg.workClass = l_IR_barcode[0].workClass;
                                irg.productInfo = l_IR_barcode[0].productInfo;
                                irg.productOption = l_IR_barcode[0].productOption;
                                irg.inspectResult_1 = l_IR_barcode[0].inspectResult;
                                irg.damnPosition_1 = l_IR_barcode[0].damnPosition;
                                irg.reason_1 = l_IR_barcode[0].reason;
                                irg.createTime_1 = Convert.ToDateTime(l_IR_barcode[0].createTime.ToString()).ToString(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE816);

                                irg.inspectResult_2 = l_IR_barcode[1].inspectResult;
                                irg.damnPosition_2 = l_IR_barcode[1].damnPosition;
                                irg.reason_2 = l_IR_barcode[1].reason;
                                irg.createTime_2 = Convert.ToDateTime(l_IR_barcode[1].createTime.ToString()).ToString(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE816);
                                l_IRgroup.Add(irg);
                            }

                            // With a single record only slot 1 is filled, and slots 2 and 3 keep
                            // their defaults.
                            if (l_IR_barcode.Count == 1)
                            {
                                irg.barcode = l_IR_barcode[0].barcode;
                                irg.side = l_IR_barcode[0].side;
                                irg.position = l_IR_barcode[0].position;
                                irg.stationNo = l_IR_barcode[0].stationNo;
                                irg.workClass = l_IR_barcode[0].workClass;
                                irg.productInfo = l_IR_barcode[0].productInfo;
                                irg.productOption = l_IR_barcode[0].productOption;
                                irg.inspectResult_1 = l_IR_barcode[0].inspectResult;
                                irg.damnPosition_1 = l_IR_barcode[0].damnPosition;
                                irg.reason_1 = l_IR_barcode[0].reason;
                                irg.createTime_1 = Convert.ToDateTime(l_IR_barcode[0].createTime.ToString()).ToString(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE816);
                                l_IRgroup.Add(irg);
                            }
                        }
                    }

                    // The total and the grouped rows are serialized together into one
                    // JsonDataModel, the paging shape returned to the caller.
                    if (l_IRgroup.Count > 0)
                    {
                        index = JSONTools.ScriptSerialize<JsonDataModel<InspectResultGroup>>(new JsonDataModel<InspectResultGroup>
                        {
                            total = count.ToString(),
                            rows = l_IRgroup
                        });
                    }
                }

                return index;
            }
            catch (Exception ex)
            {
                // The full exception text and the current method are logged before the empty
                // string is returned.
                LogErrBLL.AddInfo(ex.ToString(),
                    MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 查询待维修产品
        /// </summary>
        /// <param name="page">第几页</param>
        /// <param name="pagesize">页大小</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public string SearchInfoByRepair(string page, string pagesize, string StartTime, string EndTime, string inspectResult)
        {
            try
            {
                string index = "";
                // The default reply is the same preset message used by SearchInfo; the doubled
                // semicolon is just an empty statement.
                index = Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE56; ;
                // The repair count filters only by time range and result, with no line filter, and
                // gives the paging total.
                int count = inspectResultDAL.SearchCountByRepair(StartTime, EndTime, inspectResult);
                DataTable dt = inspectResultDAL.SearchRepairByPage(Convert.ToInt32(page),
                    Convert.ToInt32(pagesize), StartTime, EndTime, inspectResult);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Unlike SearchInfo, this method does not group by barcode; each row of the
                    // page stays its own output row.
                    IList<tb_InspectResult> l_IR = Tool.ConvertTo<tb_InspectResult>(dt);
                    List<tb_InspectResult> l_IRgroup = new List<tb_InspectResult>();
                    if (l_IR.Count > 0)
                    {
                        // Each record is copied field by field into a new entity. createTime and
                        // stationNo are copied, but the time is not, so the JSON rows carry no
                        // inspection time.
                        for (int index2 = 0; index2 < l_IR.Count; index2++)
                        {
                            tb_InspectResult irg = new tb_InspectResult();
                            irg.barcode = l_IR[index2].barcode;
                            irg.side = l_IR[index2].side;
                            irg.position = l_IR[index2].position;
                            irg.stationNo = l_IR[index2].stationNo;
                            irg.workClass = l_IR[index2].workClass;
                            irg.productInfo = l_IR[index2].productInfo;
                            irg.productOption = l_IR[index2].productOption;
                            irg.inspectResult = l_IR[index2].inspectResult;
                            irg.damnPosition = l_IR[index2].damnPosition;
                            irg.reason = l_IR[index2].reason;
                            l_IRgroup.Add(irg);
                        }
                    }
                    if (l_IRgroup.Count > 0)
                    {
                        // The count from the separate repair query is the total, and the copied
                        // page rows are the rows.
                        index = JSONTools.ScriptSerialize<JsonDataModel<tb_InspectResult>>(new JsonDataModel<tb_InspectResult>
                        {
                            total = count.ToString(),
                            rows = l_IRgroup
                        });
                    }
                }

                return index;
            }
            catch (Exception ex)
            {
                // The error is logged, and an empty string, not the preset message, tells the
                // caller that the query failed.
                LogErrBLL.AddInfo(ex.ToString(),
                    MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 查询待维修产品(导出)
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public List<List<string>> SearchInfoByRepairForExcel(string StartTime, string EndTime, string inspectResult)
        {
            try
            {
                // The first inner list is the header row of ten preset captions; their order must
                // match the ten values added to each data row below.
                List<List<string>> index = new List<List<string>>();
                List<string> title = new List<string>();
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2122);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2130);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2142);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2150);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2158);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2170);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2182);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2190);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2202);
                title.Add(Common.CalbeLio_Framework_NETCoreMessageAttribute.MESSAGE2210);
                index.Add(title);

                // This query has no paging and returns every matching repair record for export.
                DataTable dt = inspectResultDAL.SearchByRepair(StartTime, EndTime, inspectResult);
                if (dt != null && dt.Rows.Count > 0)
                {
                    IList<tb_InspectResult> l_IR = Tool.ConvertTo<tb_InspectResult>(dt);
                    List<tb_InspectResult> l_IRgroup = new List<tb_InspectResult>();
                    if (l_IR.Count > 0)
                    {
                        for (int index2 = 0; index2 < l_IR.Count; index2++)
                        {
                            // The column order is barcode, side, position, shift, product info,
                            // product option, result, damage position, reason, then time;
                            // stationNo is left out, unlike in the JSON methods.
                            List<string> list = new List<string>();
                            list.Add(l_IR[index2].barcode);
                            list.Add(l_IR[index2].side);
                            list.Add(l_IR[index2].position);
                            list.Add(l_IR[index2].workClass);
                            list.Add(l_IR[index2].productInfo);
                            list.Add(l_IR[index2].productOption);
                            list.Add(l_IR[index2].inspectResult);
                            list.Add(l_IR[index2].damnPosition);
                            list.Add(l_IR[index2].reason);
                            // The time uses default DateTime formatting, which depends on the
                            // current culture, not the preset pattern used by SearchInfo.
                            list.Add(l_IR[index2].createTime.ToString());
                            index.Add(list);
                        }
                    }
                }

                // When nothing matches, the result still holds the header row alone, so the export
                // has column titles but no data.
                return index;
            }
            catch (Exception ex)
            {
                // On failure the method logs the exception and returns null instead of a list, so
                // callers must tell null apart from a header-only result.
                LogErrBLL.AddInfo(ex.ToString(),
                    MethodBase.GetCurrentMethod());
                return null;
            }
        }



    }
}
