/*
 * Handles routine inspection checklists: it reads the active inspection items for a version, saves
 * and updates per-item check results, and renders HTML table fragments for a daily form and a
 * monthly report. Each query method loads the active tb_CommonlyInspection rows for the version
 * and attaches the matching tb_CheckItem content text. The daily form posts back "key:result"
 * pairs: the blank form keys them by inspection item ID, which AddInfo stores as new records, and
 * the filled form keys them by record ID, which UpdateInfo rewrites. The monthly report lays out
 * one column per day of the month using GetDays, with one row for each check type. Every instance
 * method catches all exceptions, logs them through LogErrBLL, and returns "" or false instead of
 * throwing.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Script.Serialization;
using MESClassLibrary.Model;
using System.Reflection;

namespace MESClassLibrary.BLL.Inspection
{
    /// <summary>
    /// 常规检查
    /// </summary>
    public class CommonlyInspectionBLL
    {
        /// <summary>
        /// Data access for inspection items. Only SearchInfo uses this field; GetDate and
        /// GetReportDate each declare a local of the same name that hides it.
        /// </summary>
        BasicBLL<tb_CommonlyInspection> bll_CommonlyInspection = new BasicBLL<tb_CommonlyInspection>();

        /// <summary>
        /// 根据版本编号、日期查询信息
        /// </summary>
        public string SearchInfo(string versionID, string checkDate)
        {
            // On any exception the method logs it and returns an empty string. A successful call
            // with no active items returns "[]", so callers can tell the two apart.
            try
            {
                string Json = "[]";
                //启用中的检查项目
                List<tb_CommonlyInspection> infoList = null;
                // Rows with IsUseing = 1 are fetched through the key search, and the version
                // filter then runs in memory on the returned list. The version match is an exact,
                // case-sensitive Equals.
                infoList = bll_CommonlyInspection.SearchInfoByKey("IsUseing", 1).Where(p => p.VersionID.Equals(versionID)).ToList();
                if (infoList.Count > 0)
                {
                    var bll_CheckItem = new BasicBLL<tb_CheckItem>();
                    // All check items are loaded once and matched in memory per inspection item,
                    // so there is no separate query for each item.
                    var checkItemInfo = bll_CheckItem.SearchAllInfo().ToList();
                    List<CommonlyInspectionModel> modelList = new List<CommonlyInspectionModel>();
                    foreach (var item in infoList)
                    {
                        // Tool.Mapper builds the view model from the entity row; the content text
                        // is then filled in separately because it lives in tb_CheckItem.
                        CommonlyInspectionModel model = Tool.Mapper<CommonlyInspectionModel, tb_CommonlyInspection>(item);
                        // If no check item has this InspectionContentID, FirstOrDefault yields
                        // null and reading CheckContent throws, so the whole call falls into the
                        // catch and returns an empty string.
                        model.InspectionContent = checkItemInfo.FirstOrDefault(p => p.ID == item.InspectionContentID).CheckContent;
                        modelList.Add(model);
                    }
                    // The mapped list is serialized in the same order as infoList.
                    Json = JSONTools.ScriptSerialize(modelList);
                }
                return Json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <param name="CommonlyInspection">检查项集合</param>
        /// <param name="CheckUserID">检查人</param>
        /// <param name="ConfirmUserID">确认人</param>
        /// <param name="UserID">操作人</param>
        /// <param name="CheckDate">检查日期</param>
        /// <param name="CheckType">上班前检查类型</param>
        /// <param name="ErrMes">异常信息</param>
        public bool AddInfo(string CommonlyInspection, string CheckUserID, string ConfirmUserID, string UserID, string CheckDate, string CheckType, string ErrMes)
        {
            // Any parse or store failure is logged and reported as false. Records added before the
            // failure have already been passed to bll.AddInfo.
            try
            {
                BasicBLL<tb_CommonlyInspectionRecord> bll = new BasicBLL<tb_CommonlyInspectionRecord>();
                // The timestamp is taken once, so every record in one call gets the same
                // ConfirmUserDate and CreateTime.
                DateTime time = System.DateTime.Now;
                // Parses the check date as given, so a date-only string yields midnight of that
                // day. GetDate and GetReportDate later compare CheckDate with exact equality
                // against midnight values. An unparsable string throws and the method returns
                // false.
                DateTime checkDateTime = Convert.ToDateTime(CheckDate);
                // Input is a comma-separated list of "inspectionItemID:result" pairs, as posted
                // from the blank form that GetDate builds. Empty entries are dropped, so
                // "a:1,,b:0," yields two entries.
                string[] CommonlyInspectionArr = CommonlyInspection.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                #region 
                for (int i = 0; i < CommonlyInspectionArr.Length - 1; i++)
                {
                    // Only the first colon separates key and value, so a result may itself contain
                    // colons. An entry with no colon gives -1, and Substring(0, -1) throws, which
                    // aborts the call with false.
                    int indexOf = CommonlyInspectionArr[i].IndexOf(":");
                    tb_CommonlyInspectionRecord model = new tb_CommonlyInspectionRecord();
                    model.ID = Guid.NewGuid().ToString();
                    // Example: for "abc:2", indexOf is 3, so the ID is "abc" and the result is
                    // Substring(4, 5 - 3 - 1 = 1) = "2".
                    model.CommonlyInspectionID = CommonlyInspectionArr[i].Substring(0, indexOf);//检查项编号
                    model.CheckResult = CommonlyInspectionArr[i].Substring(indexOf + 1, CommonlyInspectionArr[i].Length - indexOf - 1);
                    model.CheckUser = CheckUserID;
                    model.ConfirmUser = ConfirmUserID;//确认人
                    model.CreateUserID = UserID;
                    model.CheckDate = checkDateTime;
                    model.CheckType = CheckType;//0：11点上班前检查；1：为15点上班前检查
                    model.ErrMes = ErrMes;
                    model.ConfirmUserDate = time;
                    model.CreateTime = time;
                    // New records are marked active. GetReportDate only loads records with
                    // IsUseing = 1.
                    model.IsUseing = 1;
                    // Each record is inserted separately rather than as one batch.
                    bll.AddInfo(model);
                }
                #endregion

                // Returns true even when no entries were processed.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateInfo(string CommonlyInspection, string CheckUserID, string ConfirmUserID, string UserID, string CheckDate, string CheckType, string ErrMes)
        {
            try
            {
                // These column names are passed to BasicBLL.UpdateInfo with each record.
                // CreateUserID, CommonlyInspectionID and IsUseing are not among them.
                string[] updateStr = new string[] { "CheckResult", "CheckUser", "CheckDate", "CheckType", "ErrMes", "ConfirmUser", "ConfirmUserDate", "UpdateUserID", "UpdateTime" };

                BasicBLL<tb_CommonlyInspectionRecord> bllRecord = new BasicBLL<tb_CommonlyInspectionRecord>();
                DateTime time = System.DateTime.Now;
                // A date-only string becomes midnight of that day, which keeps the updated records
                // matching the exact-date lookups in GetDate and GetReportDate.
                DateTime checkDateTime = Convert.ToDateTime(CheckDate);
                // Same "key:result" format as AddInfo, but here the key is the record ID. That is
                // the name GetDate gives each select on an already filled form.
                string[] CommonlyInspectionArr = CommonlyInspection.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < CommonlyInspectionArr.Length - 3; i++)
                {
                    int indexOf = CommonlyInspectionArr[i].IndexOf(":");
                    tb_CommonlyInspectionRecord model = new tb_CommonlyInspectionRecord();
                    // The text before the first colon is the existing record's ID, used to find
                    // the row to update. A new GUID is not created here.
                    model.ID = CommonlyInspectionArr[i].Substring(0, indexOf);//记录编号
                    model.CheckResult = CommonlyInspectionArr[i].Substring(indexOf + 1, CommonlyInspectionArr[i].Length - indexOf - 1);
                    model.CheckUser = CheckUserID;
                    model.CheckDate = checkDateTime;
                    model.CheckType = CheckType;//0：11点上班前检查；1：为15点上班前检查
                    model.ErrMes = ErrMes;
                    model.ConfirmUser = ConfirmUserID;
                    // ConfirmUserDate and UpdateTime share the single timestamp taken before the
                    // loop.
                    model.ConfirmUserDate = time;
                    model.UpdateUserID = UserID;
                    model.UpdateTime = time;
                    // These two properties are set to empty strings but are not in updateStr.
                    model.CreateUserID = "";
                    model.CommonlyInspectionID = "";
                    // Each record is updated on its own call, so a failure partway leaves earlier
                    // rows already updated.
                    bllRecord.UpdateInfo(model, updateStr);
                }
                // Returns true regardless of how many entries the loop handled.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        ///单个查询
        /// </summary>
        public string GetDate(string VersionID, string CheckDate, string CheckType)
        {
            // Returns an HTML fragment (thead plus tbody) for one version, date and check type.
            // Returns "" when the version has no active items or when any step throws.
            try
            {
                string html = "";
                string CheckUser = "";
                string ConfirmUser = "";
                string ErrMes = "";

                //启用中的检查项目
                BasicBLL<tb_CommonlyInspection> bll_CommonlyInspection = new BasicBLL<tb_CommonlyInspection>();
                List<tb_CommonlyInspection> infoList = null;
                // The version filter is an exact string match applied in memory after fetching
                // active items.
                infoList = bll_CommonlyInspection.SearchInfoByKey("IsUseing", 1).Where(p => p.VersionID.Equals(VersionID)).ToList();
                if (infoList.Count > 0)
                {
                    var bll_CheckItem = new BasicBLL<tb_CheckItem>();
                    var checkItemInfo = bll_CheckItem.SearchAllInfo().ToList();
                    // The IDs of the active items limit the records to this version's checklist.
                    var arr_id = infoList.Select(c => c.ID).ToArray();
                    var bll_Record = new BasicBLL<tb_CommonlyInspectionRecord>();
                    // Records are matched on the exact CheckDate value parsed from the input,
                    // restricted to this version's items and to the given CheckType string
                    // compared exactly.
                    var recordInfo = bll_Record.SearchInfoByKey("CheckDate", Convert.ToDateTime(CheckDate)).Where(p => arr_id.Contains(p.CommonlyInspectionID) && p.CheckType.Equals(CheckType)).ToList();
                    // If any record exists for that date and type, the form is rendered filled,
                    // with selects keyed by record ID for UpdateInfo. Otherwise it is rendered
                    // blank, with selects keyed by item ID for AddInfo.
                    if (recordInfo.Count > 0)
                    {
                        //已填
                        var info = new { CommonlyInspectionList = new List<CommonlyInspectionModel>() };
                        foreach (var item in infoList)
                        {
                            CommonlyInspectionModel model = Tool.Mapper<CommonlyInspectionModel, tb_CommonlyInspection>(item);
                            // A missing check item makes this line throw, which sends the call to
                            // the catch and returns "".
                            model.InspectionContent = checkItemInfo.FirstOrDefault(p => p.ID.Equals(item.InspectionContentID)).CheckContent;
                            info.CommonlyInspectionList.Add(model);
                        }

                        html = "<thead><tr align='center'><th colspan='2'>检查结果</th></tr></thead><tbody align='center' >";
                        html += "<tr>";
                        html += "<td>检查项目</td>";
                        html += "<td>检查结果</td>";
                        html += "</tr>";

                        for (int i = 0; i < info.CommonlyInspectionList.Count; i++)
                        {
                            html += "<tr>";
                            html += "<td>" + info.CommonlyInspectionList[i].InspectionContent + "</td>";
                            // Finds this item's record among the records for the date. An item
                            // with no record gets an empty result cell and skips the signer
                            // capture below.
                            var recordinfo = recordInfo.FirstOrDefault(p => p.CommonlyInspectionID == info.CommonlyInspectionList[i].ID);
                            if (recordinfo == null)
                            {
                                html += "<td></td></tr>";
                                continue;
                            }
                            // These three values are overwritten on every row that has a record,
                            // so the footer shows the values from the last matched record in item
                            // order.
                            CheckUser = recordinfo.CheckUser;
                            ConfirmUser = recordinfo.ConfirmUser;
                            ErrMes = recordinfo.ErrMes;
                            // Stored results "0" to "4" each render the same five-option select
                            // with that option preselected. Any other value adds no cell, so that
                            // row has only the content cell.
                            switch (recordinfo.CheckResult)//检查结果
                            {
                                case "0":
                                    // The select name is the record ID, so a posted "name:value"
                                    // pair identifies the record to update.
                                    html += "<td><select name='" + recordinfo.ID + "'><option value='0' selected='selected'>○</option><option value='1'>√</option><option value='2'>●</option><option value='3'>×</option><option value='4'>Ⓧ</option></select></td>";
                                    break;
                                case "1":
                                    html += "<td><select name='" + recordinfo.ID + "'><option value='0'>○</option><option value='1' selected='selected'>√</option><option value='2'>●</option><option value='3'>×</option><option value='4'>Ⓧ</option></select></td>";
                                    break;
                                case "2":
                                    html += "<td><select name='" + recordinfo.ID + "'><option value='0'>○</option><option value='1'>√</option><option value='2' selected='selected'>●</option><option value='3'>×</option><option value='4'>Ⓧ</option></select></td>";
                                    break;
                                case "3":
                                    html += "<td><select name='" + recordinfo.ID + "'><option value='0'>○</option><option value='1'>√</option><option value='2'>●</option><option value='3' selected='selected'>×</option><option value='4'>Ⓧ</option></select></td>";
                                    break;
                                case "4":
                                    html += "<td><select name='" + recordinfo.ID + "'><option value='0'>○</option><option value='1'>√</option><option value='2'>●</option><option value='3'>×</option><option value='4' selected='selected'>Ⓧ</option></select></td>";
                                    break;
                                default: break;
                            }
                            html += "</tr>";
                        }

                        html += "<tr>";
                        html += "<td>审批人</td>";
                        // The stored ErrMes is HTML-encoded before being placed in the value
                        // attribute, so quotes or angle brackets in it do not break the markup.
                        html += "<td height='30' style='background: #fff;' ><input value='" + WebUtility.HtmlEncode(ErrMes) + "' class='layui-input errText' style='height: 50px;' placeholder='上、下班该省代表签字（姓名）' type='text'></td>";
                        html += "</tr>";
                        html += "<tr></tr>";
                        // The checker and confirmer fields are disabled and display whatever the
                        // last matched record held.
                        html += "<tr><td>检查人</td><td><input value='" + CheckUser + "' family='宋体' size='8pt' type='text' disabled='disabled' /></td></tr>";
                        html += "<tr><td>确认人</td><td><input value='" + ConfirmUser + "' family='宋体' size='8pt' type='text' disabled='disabled' /></td></tr>";
                        html += "</tbody>";
                    }
                    else
                    {
                        //空表
                        var info = new { CommonlyInspectionList = new List<CommonlyInspectionModel>() };
                        foreach (var item in infoList)
                        {
                            CommonlyInspectionModel model = Tool.Mapper<CommonlyInspectionModel, tb_CommonlyInspection>(item);
                            // The same content lookup as in the filled branch, with the same
                            // throw-and-return-"" outcome when a check item is missing.
                            model.InspectionContent = checkItemInfo.FirstOrDefault(p => p.ID.Equals(item.InspectionContentID)).CheckContent;
                            info.CommonlyInspectionList.Add(model);
                        }
                        html = "<thead><tr align='center'><th colspan='2'>检查结果</th></tr></thead><tbody align='center' >";
                        html += "<tr>";
                        html += "<td>检查项目</td>";
                        html += "<td>检查结果</td>";
                        html += "</tr>";

                        for (int i = 0; i < info.CommonlyInspectionList.Count; i++)
                        {
                            html += "<tr>";
                            html += "<td>" + info.CommonlyInspectionList[i].InspectionContent + "</td>";
                            // The blank select is named by the inspection item ID and has no
                            // preselected option, so the browser shows the first option, value 0.
                            html += "<td><select name='" + info.CommonlyInspectionList[i].ID + "'><option value='0'>○</option><option value='1'>√</option><option value='2'>●</option><option value='3'>×</option><option value='4'>Ⓧ</option></select></td>";
                            html += "</tr>";
                        }
                        html += "<tr>";
                        html += "<td>审批人</td>";
                        // The approver input starts empty because no record exists yet.
                        html += "<td height='30' style='background: #fff;' ><input value='' class='layui-input errText' style='height: 50px;' placeholder='上、下班该省代表签字（姓名）' type='text'></td>";
                        html += "</tr>";
                        html += "<tr></tr>";
                        html += "</tbody>";
                    }
                }
                // Still "" here if the version had no active items, since neither branch ran.
                return html;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }


        /// <summary>
        /// 月度打印
        /// </summary>
        public string GetReportDate(string VersionID, string CheckDate)
        {
            // Builds the monthly print table as a tbody fragment. It returns "" when the version
            // has no active items or when anything throws, including a malformed month string or a
            // missing user.
            try
            {
                string html = "";
                //存放异常信息
                List<string> errList = new List<string>();
                var userBLL = new BasicBLL<T_Sys_Users>();
                //启用中的检查项目
                BasicBLL<tb_CommonlyInspection> bll_CommonlyInspection = new BasicBLL<tb_CommonlyInspection>();
                List<tb_CommonlyInspection> infoList = null;
                infoList = bll_CommonlyInspection.SearchInfoByKey("IsUseing", 1).Where(p => p.VersionID.Equals(VersionID)).ToList();
                if (infoList.Count > 0)
                {
                    var bll_CheckItem = new BasicBLL<tb_CheckItem>();
                    var checkItemInfo = bll_CheckItem.SearchAllInfo().ToList();
                    var arr_id = infoList.Select(c => c.ID).ToArray();
                    var bll_Record = new BasicBLL<tb_CommonlyInspectionRecord>();
                    // CheckDate is expected as a four-digit year, a dash and a two-digit month.
                    // Appending "-01" gives the first day of the month, and EndTime is the first
                    // day of the next month.
                    DateTime StartTime = Convert.ToDateTime(CheckDate + "-01");//开始时间
                    DateTime EndTime = StartTime.AddMonths(1);//截至时间

                    // Year and month are cut from fixed positions 0–3 and 5–6 of the same string,
                    // so a single-digit month without a leading zero makes the parse fail and the
                    // call returns "".
                    int day = CommonlyInspectionBLL.GetDays(Convert.ToInt32(CheckDate.Substring(0, 4)), Convert.ToInt32(CheckDate.Substring(5, 2)));//获取天数
                    // The range is half-open, from StartTime up to but not including EndTime.
                    // Check types are not filtered here; both appear in the grid below.
                    var recordInfo = bll_Record.SearchInfoByKey("IsUseing", 1).Where(p => p.CheckDate >= StartTime && p.CheckDate < EndTime && arr_id.Contains(p.CommonlyInspectionID)).ToList();
                    // All users are loaded once so signer IDs can be turned into names in memory.
                    var Userinfo = userBLL.SearchAllInfo().ToList();
                    if (recordInfo.Count > 0)
                    {

                        var info = new { CommonlyInspectionList = new List<CommonlyInspectionModel>() };
                        foreach (var item in infoList)
                        {
                            CommonlyInspectionModel model = Tool.Mapper<CommonlyInspectionModel, tb_CommonlyInspection>(item);
                            // Unlike SearchInfo and GetDate, an item whose check item is missing
                            // is left out of the report instead of causing an exception.
                            var checkItem = checkItemInfo.FirstOrDefault(p => p.ID.Equals(item.InspectionContentID));
                            if (checkItem != null)
                            {
                                model.InspectionContent = checkItem.CheckContent;
                                info.CommonlyInspectionList.Add(model);
                            }
                        }
                        #region 表格头部
                        html = "<tbody align='center'>";
                        html += "<tr>";
                        html += "<td>序号</td>";
                        html += "<td>检查项目</td>";
                        // One header cell per day of the month, numbered from 1 to day.
                        for (int i = 1; i <= day; i++)
                        {
                            html = string.Concat(html, "<td >", i, "</td>");
                        }

                        html += "</tr>";
                        #endregion

                        #region 表格中间列
                        // The item list is copied so the loop below works on its own list.
                        var info1 = info.CommonlyInspectionList.ToList();
                        string senceMes;
                        for (int j = 0; j < info1.Count; j++)
                        {
                            html += "<tr>";
                            // Each item takes two table rows, one per check type, so its number
                            // and content cells span both rows.
                            html += "<td rowspan='2' style='display: table-cell; vertical-align: middle'>" + (j + 1).ToString() + "</td>";
                            html += "<td rowspan='2' style='display: table-cell; vertical-align: middle'>" + info1[j].InspectionContent + "</td>";
                            // This query is deferred and reruns over the in-memory records on each
                            // FirstOrDefault in the day loops.
                            var info2 = recordInfo.Where(p => p.CommonlyInspectionID == info1[j].ID);
                            for (int i = 1; i <= day; i++)
                            {
                                // Day i maps to StartTime plus (i − 1) days. For example, i = 1 is
                                // the first day of the month at midnight, which only matches
                                // records whose CheckDate is stored at exactly midnight.
                                var dtime = StartTime.AddDays(i - 1);
                                // The first row of each item shows check type "0". If several
                                // records match, the first one is used.
                                var info3 = info2.FirstOrDefault(p => p.CheckDate == dtime && p.CheckType.Equals("0"));
                                senceMes = "";
                                if (info3 != null)
                                {
                                    // The same message on the same day is listed once, even if
                                    // several items or both check types carry it.
                                    if (!string.IsNullOrEmpty(info3.ErrMes) && !errList.Contains(dtime.ToString("yyyy-MM-dd") + ";" + info3.ErrMes))
                                    {
                                        errList.Add(dtime.ToString("yyyy-MM-dd") + ";" + info3.ErrMes);
                                    }
                                    switch (info3.CheckResult)//检查结果
                                    {
                                        case "0": senceMes = "○"; break;
                                        case "1": senceMes = "√"; break;
                                        case "2": senceMes = "●"; break;
                                        case "3": senceMes = "×"; break;
                                        case "4":
                                            senceMes = "Ⓧ"; break;//无此项
                                        default: break;
                                    }
                                }
                                // Days with no record, or with a result outside "0" to "4", give
                                // an empty cell.
                                html += "<td >" + senceMes + "</td>";
                            }
                            html += "</tr>";
                            // The second row of each item shows check type "1", with the same day
                            // mapping and symbols as the first row.
                            html += "<tr>";
                            for (int i = 1; i <= day; i++)
                            {
                                var dtime = StartTime.AddDays(i - 1);
                                var info5 = info2.FirstOrDefault(p => p.CheckDate == dtime && p.CheckType.Equals("1"));
                                senceMes = "";
                                if (info5 != null)
                                {

                                    if (!string.IsNullOrEmpty(info5.ErrMes) && !errList.Contains(dtime.ToString("yyyy-MM-dd") + ";" + info5.ErrMes))
                                    {
                                        errList.Add(dtime.ToString("yyyy-MM-dd") + ";" + info5.ErrMes);
                                    }

                                    switch (info5.CheckResult)//检查结果
                                    {
                                        case "0": senceMes = "○"; break;
                                        case "1": senceMes = "√"; break;
                                        case "2": senceMes = "●"; break;
                                        case "3": senceMes = "×"; break;
                                        case "4":
                                            senceMes = "Ⓧ"; break;//无此项
                                        default: break;
                                    }
                                }
                                html += "<td >" + senceMes + "</td>";
                            }
                            html += "</tr>";
                        }
                        #endregion
                        #region 检查人
                        html += "<tr>";
                        // The label spans the four signer rows built below.
                        html += "<td rowspan='4' style='display: table-cell; vertical-align: middle'>签字</td>";
                        html += "<td style='height: 38px'>记录人</td>";
                        for (int i = 1; i <= day; i++)
                        {
                            var dtime = StartTime.AddDays(i - 1);
                            // The signer for a day comes from the first record on that date,
                            // whatever its item or check type.
                            var infoUser = recordInfo.FirstOrDefault(p => p.CheckDate == dtime);
                            if (infoUser != null)
                            {
                                // User IDs are compared as upper-cased strings, so differences in
                                // letter case do not matter. If no user matches, RealName is read
                                // from null and the whole report returns "".
                                html += "<td >" + Userinfo.FirstOrDefault(p => p.UserID.ToString().ToUpper().Equals(infoUser.CheckUser.ToUpper())).RealName + "</td>";
                            }
                            else
                            {
                                html += "<td ></td>";
                            }
                        }
                        html += "</tr>";
                        html += "<tr>";
                        // This row repeats the lookup of the row above on CheckUser, so both rows
                        // show the same name for a day.
                        html += "<td style='height: 38px'>检查人</td>";
                        for (int i = 1; i <= day; i++)
                        {
                            var dtime = StartTime.AddDays(i - 1);
                            var infoUser = recordInfo.FirstOrDefault(p => p.CheckDate == dtime);
                            if (infoUser != null)
                            {
                                html += "<td >" + Userinfo.FirstOrDefault(p => p.UserID.ToString().ToUpper().Equals(infoUser.CheckUser.ToUpper())).RealName + "</td>";
                            }
                            else
                            {
                                html += "<td ></td>";
                            }
                        }
                        #endregion
                        #region 确认人
                        // Closes the row opened for the second CheckUser row before the confirmer
                        // rows begin.
                        html += "</tr>";
                        html += "<tr>";
                        html += "<td style='height: 38px'>确认人</td>";
                        for (int i = 1; i <= day; i++)
                        {
                            var dtime = StartTime.AddDays(i - 1);
                            var infoUser = recordInfo.FirstOrDefault(p => p.CheckDate == dtime);
                            if (infoUser != null)
                            {
                                // Confirmer names come from the first record of each day, matched
                                // case-insensitively on ConfirmUser.
                                html += "<td >" + Userinfo.FirstOrDefault(p => p.UserID.ToString().ToUpper().Equals(infoUser.ConfirmUser.ToUpper())).RealName + "</td>";
                            }
                            else
                            {
                                html += "<td ></td>";
                            }
                        }
                        html += "</tr>";
                        html += "<tr>";
                        html += "<td style='height: 38px'>安全主管</td>";
                        for (int i = 1; i <= day; i++)
                        {
                            var dtime = StartTime.AddDays(i - 1);
                            var infoUser = recordInfo.FirstOrDefault(p => p.CheckDate == dtime);
                            if (infoUser != null)
                            {
                                // This row uses the same ConfirmUser lookup as the row above, so
                                // it shows the same names.
                                html += "<td >" + Userinfo.FirstOrDefault(p => p.UserID.ToString().ToUpper().Equals(infoUser.ConfirmUser.ToUpper())).RealName + "</td>";
                            }
                            else
                            {
                                html += "<td ></td>";
                            }
                        }
                        html += "</tr>";
                        html += "<tr></tr>";
                        #endregion
                        #region 异常现象
                        // The abnormal-situation section is added only when at least one record in
                        // the month had a non-empty ErrMes.
                        if (errList.Count > 0)
                        {
                            html += "<tr></tr>";
                            // The colspan of 33 is the two label columns plus 31 day columns, the
                            // longest month.
                            html += "<tr><td colspan='33' style='height: 38px'>异常现象列表</td></tr>";
                            html += "<tr>";
                            // The label's rowspan equals the number of messages, so it sits beside
                            // the first message and spans the rows that follow. Messages are
                            // HTML-encoded before output.
                            html += "<td rowspan='" + errList.Count.ToString() + "' style='height: 38px'>不正常情况</td>";
                            html += "<td>" + WebUtility.HtmlEncode(errList[0]) + "</td>";
                            html += "</tr>";
                            for (int i = 1; i < errList.Count; i++)
                            {
                                html += "<tr>";
                                html += "<td>" + WebUtility.HtmlEncode(errList[i]) + "</td>";
                                html += "</tr>";
                            }
                            html += "<tr></tr>";
                        }
                        #endregion
                    }
                    else
                    {
                        // With no records in the month, the grid still lists every item whose
                        // check item exists, with empty day cells and no signer or abnormal rows.
                        var info = new { CommonlyInspectionList = new List<CommonlyInspectionModel>() };
                        foreach (var item in infoList)
                        {
                            CommonlyInspectionModel model = Tool.Mapper<CommonlyInspectionModel, tb_CommonlyInspection>(item);
                            var checkItem = checkItemInfo.FirstOrDefault(p => p.ID.Equals(item.InspectionContentID));
                            if (checkItem != null)
                            {
                                model.InspectionContent = checkItem.CheckContent;
                                info.CommonlyInspectionList.Add(model);
                            }
                        }
                        #region 表格头部
                        html = "<tbody align='center'>";
                        html += "<tr>";
                        html += "<td>序号</td>";
                        html += "<td>检查项目</td>";
                        // Uses the same header layout as the filled branch, so both branches print
                        // the same columns.
                        for (int i = 1; i <= day; i++)
                        {
                            html = string.Concat(html, "<td >", i, "</td>");
                        }

                        html += "</tr>";
                        #endregion
                        #region 表格中间列
                        var info1 = info.CommonlyInspectionList.ToList();
                        for (int i = 0; i < info1.Count; i++)
                        {
                            html += "<tr>";
                            html += "<td rowspan='2' style='display: table-cell; vertical-align: middle'>" + (i + 1).ToString() + "</td>";
                            html += "<td rowspan='2' style='display: table-cell; vertical-align: middle'>" + info1[i].InspectionContent + "</td>";
                            // Each item again takes two rows of empty day cells, matching the two
                            // check-type rows of the filled layout.
                            for (int j = 1; j <= day; j++)
                            {
                                html += "<td ></td>";
                            }
                            html += "</tr>";
                            html += "<tr>";
                            for (int j = 1; j <= day; j++)
                            {
                                html += "<td ></td>";
                            }

                            html += "</tr>";
                        }
                        #endregion
                    }
                }
                // "" if the version had no active items.
                return html;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// Returns the number of days in the month, which GetReportDate uses as the count of day
        /// columns. A month outside 1–12 matches no case and returns 0, which would produce no day
        /// columns.
        /// </summary>
        public static int GetDays(int year, int month)
        {

            int days = 0;

            switch (month)
            {

                case 1:

                case 3:

                case 5:

                case 7:

                case 8:

                case 10:

                case 12:

                    days = 31;

                    break;

                case 4:

                case 6:

                case 9:

                case 11:

                    days = 30;

                    break;

                case 2:

                    // Gregorian leap-year rule: a year divisible by 4 is a leap year unless it is
                    // divisible by 100 but not by 400. So a year divisible by 100 but not 400
                    // gives 28 days, and one divisible by 400 gives 29.
                    if ((year % 4 == 0 && year % 100 != 0) || (year % 400 == 0)) days = 29;

                    else days = 28;

                    break;

            }

            return days;

        }
    }
}
