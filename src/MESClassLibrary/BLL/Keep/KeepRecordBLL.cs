/*
 * Builds and saves equipment maintenance check records, and renders them as HTML tables. GetDate
 * finds the active maintenance content for a version and maintenance level, then looks for records
 * on the check date. If records exist it returns an editable table whose selects are named by
 * record ID; otherwise it returns a blank table whose selects are named by content version ID,
 * with a hidden KeepItemsFlag of 1 or 0 telling the page which mode it is in. AddInfo then inserts
 * the posted "id:result" pairs, and UpdateInfo rewrites selected columns of existing records.
 * GetReportDate reads a plan's records through the DAL and lays them out per device for a report.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.Keep;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;

namespace MESClassLibrary.BLL.Keep
{
    /// <summary>
    /// 设备保养记录 业务逻辑
    /// </summary>
    public class KeepRecordBLL
    {
        /// <summary>
        /// Data access object used only by GetReportDate to fetch the plan's records as a
        /// DataTable.
        /// </summary>
        KeepRecordDAL dal = new KeepRecordDAL();
        WELVENEXEntities ef = new WELVENEXEntities();
        /// <summary>
        /// 业务层实体对象
        /// </summary>
        BasicBLL<tb_KeepRecord> db = new BasicBLL<tb_KeepRecord>();

        /// <summary>
        /// Encodes text for insertion into the generated HTML, turning null into an empty string;
        /// single quotes are forced to &amp;#39; because every attribute in these tables is wrapped
        /// in single quotes.
        /// </summary>
        private static string HtmlText(string value)
        {
            if (value == null)
            {
                return "";
            }
            return WebUtility.HtmlEncode(value).Replace("'", "&#39;");
        }

        /// <summary>
        /// 获取设备保养记录数据
        /// </summary>
        /// <param name="VersionID"></param>
        /// <param name="KeepTime"></param>
        /// <param name="DeviceID"></param>
        /// <param name="KeepLevelID"></param>
        /// <returns></returns>
        public string GetDate(string VersionID, string KeepTime, string DeviceID, string KeepLevelID)
        {
            try
            {
                string str_Table = "";
                string str_CheckUserID = "";
                string str_ConfirmUserID = "";
                BasicBLL<tb_KeepItemsVersion> bll_ItemsVersion = new BasicBLL<tb_KeepItemsVersion>();

                //查询此项目是否有对应的保养内容版本
                List<tb_KeepItemsVersion> list_ItemsVersionData = bll_ItemsVersion.SearchInfoByKey("IsUseing", 1).Where(p => p.VersionID.Equals(VersionID)).ToList();//查找此版本下面的内容
                if (list_ItemsVersionData.Count > 0)//如果有对应的内容
                {
                    //选择该项目，判断是一级保养还是二级保养
                    BasicBLL<tb_KeepLevel> bll_Level = new BasicBLL<tb_KeepLevel>();
                    List<tb_KeepLevel> list_LevelData = bll_Level.SearchAllInfo().ToList();
                    // Resolves the level's display name by ID; if no level has that ID,
                    // FirstOrDefault returns null, the property access throws, and the catch logs
                    // it and returns "".
                    string KeepLevel = list_LevelData.Where(p => p.ID.Equals(KeepLevelID)).FirstOrDefault().KeepLevel;

                    BasicBLL<tb_KeepItems> bll_Items = new BasicBLL<tb_KeepItems>();
                    List<tb_KeepItems> list_ItemsData = bll_Items.SearchAllInfo().ToList();
                    //若为一级保养
                    if (KeepLevel.Contains("一"))
                    {
                        // For a first-level name, only the items of that level are loaded and the
                        // version content is narrowed to those items. A second-level name leaves
                        // the content unfiltered, and a name containing neither character keeps
                        // the full item list from above. A name containing both runs both
                        // branches, so the content stays narrowed while the item list is reset to
                        // all items.
                        list_ItemsData = bll_Items.SearchAllInfo().Where(p => p.KeepLevelID.Equals(KeepLevelID)).ToList();
                        string[] itemID = list_ItemsData.Select(p => p.ID).ToArray();
                        //根据保养项目编号获取该项目所有保养内容
                        list_ItemsVersionData = list_ItemsVersionData.Where(p => itemID.Contains(p.KeepItemsID)).ToList();
                    }
                    //若为二级保养
                    if (KeepLevel.Contains("二"))
                    {
                        list_ItemsData = bll_Items.SearchAllInfo().ToList();
                    }

                    // IDs of the content rows that will appear in the table, used to pick out only
                    // the records belonging to this content.
                    string[] arr_id = list_ItemsVersionData.Select(s => s.ID).ToArray();
                    //根据保养内容获取该设备此次保养的检查情况
                    BasicBLL<tb_KeepRecord> bll_Record = new BasicBLL<tb_KeepRecord>();
                    // Records are matched on the exact CheckDate value parsed from KeepTime; a
                    // string that cannot be parsed throws FormatException and ends in the catch.
                    List<tb_KeepRecord> list_record = bll_Record.SearchInfoByKey("CheckDate", Convert.ToDateTime(KeepTime)).Where(p => arr_id.Contains(p.KeepItemsVersionID)).ToList();
                    //若此次检查有数据  则为再次编辑             根据以往的检查数据修改此次的检查
                    if (list_record.Count > 0)
                    {
                        // Edit mode: the table is rebuilt from the same content list, and each row
                        // is prefilled from its stored record.
                        var CommonlyInspectionList = new List<KeepItemsVersionModel>();
                        //保存查询出来的项目版本数据
                        foreach (var item in list_ItemsVersionData)
                        {
                            var newItem = Tool.Mapper<KeepItemsVersionModel, tb_KeepItemsVersion>(item);
                            // Attaches the item text to each mapped content row; a content row
                            // whose KeepItemsID has no item makes FirstOrDefault return null and
                            // the access throws.
                            newItem.KeepItems = list_ItemsData.Where(p => p.ID.Equals(item.KeepItemsID)).FirstOrDefault().KeepItems;
                            CommonlyInspectionList.Add(newItem);
                        }

                        // name='1' on the table, together with KeepItemsFlag=1 below, marks the
                        // table as an edit of existing records.
                        str_Table = "<table border='1' width='900' cellspacing='0' cellpadding='2' id='KeepItemsTable' name='1'>";
                        str_Table += "<tr>";
                        str_Table += "<td width='200'>保养内容</td>";
                        str_Table += "<td width='200'>检查结果</td>";
                        str_Table += "</tr>";
                        for (int j = 0; j < CommonlyInspectionList.Count; j++)
                        {
                            str_Table += "<tr>";
                            str_Table += "<td>" + HtmlText(CommonlyInspectionList[j].KeepItems) + "</td>";
                            tb_KeepRecord item = list_record.Where(p => p.KeepItemsVersionID == CommonlyInspectionList[j].ID).FirstOrDefault();
                            if (item == null)
                            {
                                // Content with no record on this date gets an empty result cell,
                                // so the page has no select to post for it.
                                str_Table += "<td></td></tr>";
                                continue;
                            }
                            // The users are overwritten on every matched row, so the hidden inputs
                            // end up holding the values from the last matched record.
                            str_CheckUserID = item.CheckUser;
                            str_ConfirmUserID = item.ConfirmUser;
                            // The select is named by the record ID, not the content ID, which is
                            // the ID UpdateInfo expects. A Result other than "0" or "1" adds no
                            // cell at all, and the row is simply closed.
                            switch (item.Result)
                            { 
                                case "0":
                                    str_Table += "<td><select class=\"easyui-combobox\" name='" + HtmlText(item.ID) + "'><option value='1'>良好</option><option value='0' selected = 'selected'>故障</option></select></td>";
                                    break;
                                case "1":
                                    str_Table += "<td><select class=\"easyui-combobox\" name='" + HtmlText(item.ID) + "'><option value='1' selected = 'selected'>良好</option><option value='0'>故障</option></select></td>";
                                    break;
                            }
                            str_Table += "</tr>";
                        }
                        str_Table += "</table>";
                        str_Table += "<input id='CheckUserID' type='text' hidden='hidden' value='" + HtmlText(str_CheckUserID) + "'/>";
                        str_Table += "<input id='ConfirmUserID' type='text' hidden='hidden' value='" + HtmlText(str_ConfirmUserID) + "'/>";
                        str_Table += "<input id='KeepItemsFlag' type='text' hidden='hidden' value='1'/>";
                    }
                    else//否则为第一次检查        根据设备添加检查
                    {
                        //遍历此保养项目对应的保养内容数据
                        var CommonlyInspectionList = new List<KeepItemsVersionModel>();
                        // First-check mode: no records exist yet, so every content row gets an
                        // unselected choice.
                        foreach (var item in list_ItemsVersionData)
                        {
                            var newItem = Tool.Mapper<KeepItemsVersionModel, tb_KeepItemsVersion>(item);
                            newItem.KeepItems = list_ItemsData.Where(p => p.ID.Equals(item.KeepItemsID)).FirstOrDefault().KeepItems;
                            CommonlyInspectionList.Add(newItem);
                        }

                        str_Table = "<table border='1' width='900' cellspacing='0' cellpadding='2' id='KeepItemsTable'  name='0'>";
                        str_Table += "<tr>";
                        str_Table += "<td width='200'>保养内容</td>";
                        str_Table += "<td width='200'>检查结果</td>";
                        str_Table += "</tr>";
                        for (int j = 0; j < CommonlyInspectionList.Count; j++)
                        {
                            str_Table += "<tr>";
                            str_Table += "<td>" + HtmlText(CommonlyInspectionList[j].KeepItems) + "</td>";
                            // Here the select is named by the content version ID, which AddInfo
                            // stores as KeepItemsVersionID; with no option marked selected, the
                            // browser shows the first one (良好).
                            str_Table += "<td><select class=\"easyui-combobox\" name='" + CommonlyInspectionList[j].ID + "'><option value='1'>良好</option><option value='0'>故障</option></select></td>";
                            str_Table += "</tr>";
                        }
                        str_Table += "</table>";
                        // No CheckUserID or ConfirmUserID inputs are written in this mode, only
                        // the flag 0.
                        str_Table += "<input id='KeepItemsFlag' type='text' hidden='hidden' value='0'/>";
                    }
                }
                 
                return str_Table;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="CommonlyInspection"></param>
        /// <param name="CheckUserID"></param>
        /// <param name="ConfirmUserID"></param>
        /// <param name="UserID"></param>
        /// <param name="CheckDate"></param>
        /// <param name="KeepPlanID"></param>
        /// <returns></returns>
        public bool AddInfo(string CommonlyInspection, string CheckUserID, string ConfirmUserID, string UserID, string CheckDate, string KeepPlanID)
        {
            try
            {
                BasicBLL<tb_KeepRecord> bll_KeepRecord = new BasicBLL<tb_KeepRecord>();
                DateTime dataNow = DateTime.Now;
                DateTime checkDate = Convert.ToDateTime(CheckDate);
                // The input is a comma-separated list of "id:result" entries, and empty entries
                // are dropped.
                string[] TextLines = CommonlyInspection.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // The last entry is not treated as a record. For example, "v1:1,v2:0,x" inserts v1
                // with result 1 and v2 with result 0, and skips x.
                for (int i = 0; i < TextLines.Length - 1; i++)
                {
                    // An entry with no colon gives index -1, so Substring(0, -1) throws. Records
                    // inserted before that entry remain, and the method returns false.
                    int index = TextLines[i].IndexOf(":");
                    tb_KeepRecord keepRecord = new tb_KeepRecord();
                    // Each inserted record gets a fresh GUID; the entry's ID goes into
                    // KeepItemsVersionID, and the text after the first colon becomes Result.
                    keepRecord.ID = Guid.NewGuid().ToString();
                    keepRecord.KeepPlanID = KeepPlanID;
                    keepRecord.KeepItemsVersionID = TextLines[i].Substring(0, index);
                    keepRecord.Result = TextLines[i].Substring(index + 1, TextLines[i].Length - index - 1);
                    keepRecord.CheckUser = CheckUserID;
                    keepRecord.ConfirmUser = ConfirmUserID;
                    keepRecord.CheckDate = checkDate;
                    // ConfirmUserDate and CreateTime share one timestamp, taken once before the
                    // loop.
                    keepRecord.ConfirmUserDate = dataNow;
                    keepRecord.CreateTime = dataNow;

                    bll_KeepRecord.AddInfo(keepRecord);
                }

                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateInfo(string CommonlyInspection, string CheckUserID, string ConfirmUserID, string UserID, string CheckDate, string KeepPlanID)
        {
            try
            {
                // Column names passed with each record to BasicBLL.UpdateInfo; KeepItemsVersionID,
                // KeepPlanID and CreateTime are not in this list.
                string[] arr = { "Result", "CheckUser", "CheckDate", "ConfirmUser", "ConfirmUserDate", "UpdateTime" };

                BasicBLL<tb_KeepRecord> bll_KeepRecord = new BasicBLL<tb_KeepRecord>();
                DateTime dataNow = DateTime.Now;
                DateTime checkDate = Convert.ToDateTime(CheckDate);
                string[] TextLines = CommonlyInspection.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // The last three entries are excluded from updating. For example,
                // "r1:1,r2:0,a,b,c" updates records r1 and r2 only.
                for (int i = 0; i < TextLines.Length - 3; i++)
                {
                    int index = TextLines[i].IndexOf(":");
                    tb_KeepRecord keepRecord = new tb_KeepRecord();
                    // Here the part before the colon is the record ID, matching the select names
                    // written by GetDate in edit mode.
                    keepRecord.ID = TextLines[i].Substring(0, index);
                    keepRecord.Result = TextLines[i].Substring(index + 1, TextLines[i].Length - index - 1);
                    keepRecord.CheckUser = CheckUserID;
                    keepRecord.CheckDate = checkDate;
                    keepRecord.ConfirmUser = ConfirmUserID;
                    keepRecord.ConfirmUserDate = dataNow;
                    keepRecord.UpdateTime = dataNow;
                    //设置为空字符串，方便查找更新
                    keepRecord.KeepItemsVersionID = "";

                    // Updates are made one at a time; if one throws, the earlier ones are already
                    // applied and the method returns false.
                    bll_KeepRecord.UpdateInfo(keepRecord, arr);
                }

                return true;
            }
            catch (Exception ex) 
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false; 
            }
        
        }

        /// <summary>
        /// 获取报告单里面的保养项目
        /// </summary>
        /// <returns></returns>
        public string GetReportDate(string PlanID)
        {
            try
            {
                string strContent = "";
                // Header row is always written, so a plan with no records yields a header-only
                // table.
                strContent = "<table border='1' cellspacing='0' cellpadding='5' id='InspectionContentTable' name='1' width='100%'>";
                strContent += "<tr>";
                strContent += "<td width='50'>序号</td>";
                strContent += "<td width='250'>设备名称</td>";
                strContent += "<td width='400'>保养内容</td>";
                strContent += "<td width='100'>结果</td>";
                strContent += "</tr>";

                DataTable dt = dal.SearhByKeepPlanID(PlanID);

                if (dt != null && dt.Rows.Count > 0)
                {
                    IList<KeepRecordModel> list_KeepRecordModel = Tool.ConvertTo<KeepRecordModel>(dt);
                    // Distinct device names, in the order each first appears in the rows.
                    IList<string> strDeviceName = list_KeepRecordModel.GroupBy(p=>p.DeviceName).Select(p=>p.Key).ToList();
                    int index = 1;//设备排序
                    foreach (var item in strDeviceName)
                    {
                        // Rows with a null DeviceName are never matched, so a null name group adds
                        // no rows but still uses up a sequence number.
                        var itemGroup = list_KeepRecordModel.Where(p => p.DeviceName != null && p.DeviceName.Equals(item)).ToList();
                        //获取版本列表
                        var version = itemGroup.GroupBy(p => p.Version).Select(p=>p.Key).ToList();
                        //如果设备的版本不唯一， 则只保留最大的版本
                        if (version.Count > 1)
                        {
                            //取最大的版本
                            string str_MaxVersion = version.OrderByDescending(p=>p).FirstOrDefault();
                            //过滤掉不是最大保养版本的项目数据
                            itemGroup = itemGroup.Where(p => p.KeepLevel != null && p.Version.Equals(str_MaxVersion)).ToList();
                        }
                        // The first row of each device carries the sequence number and device
                        // name, spanning all of that device's rows; later rows carry only the
                        // content and result cells.
                        int j = 1;//保养内容排序
                        foreach (var item2 in itemGroup)
                        {
                            if (j == 1)
                            {
                                strContent += "<tr>";
                                strContent += "<td width='50' rowspan='" + itemGroup.Count + "'>" + index.ToString() + "</td>";
                                strContent += "<td width='250' rowspan='" + itemGroup.Count + "'>" + HtmlText(item) + "</td>";
                                strContent += "<td width='400'>" + HtmlText(item2.KeepItems) + "</td>";
                                // Only result "1" prints as √; "0", null or any other value prints
                                // as X.
                                string Result = item2.result == "1" ? "√" : "X";
                                strContent += "<td width='100'>" + Result + "</td>";
                                strContent += "</tr>";
                            }
                            else
                            {
                                strContent += "<tr>";
                                strContent += "<td width='400'>" + HtmlText(item2.KeepItems) + "</td>";
                                string Result = item2.result == "1" ? "√" : "X";
                                strContent += "<td width='100'>" + Result + "</td>";
                                strContent += "</tr>";
                            }
                            j++;

                        }
                        // The sequence number counts devices, not content rows.
                        index++;
                    }
                }
                strContent += "</table>";
                return strContent;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return "";
            }
        }
    }
}
