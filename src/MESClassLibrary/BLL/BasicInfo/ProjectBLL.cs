/*
 * Serves project records as JSON strings and guards changes to them. Reads go through the generic
 * BasicBLL for tb_Project, with optional filtering, paging and a location-name join, and are
 * serialized by JSONTools. Inserts and updates refuse a project name already held by another ID,
 * and a delete is refused while any product still points at the project. Exceptions become an
 * empty string or false, and are logged except in the combobox and full-list readers.
 */
using MESClassLibrary.EFModel;
using System;
using MESClassLibrary.BLL.Log;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MESClassLibrary.Model;
using System.Data;
namespace MESClassLibrary.BLL.BasicInfo
{
    /// <summary>
    /// 项目模块
    /// </summary>
    public class ProjectBLL
    {
        private BasicBLL<tb_Project> db = new BasicBLL<tb_Project>();
        /// <summary>
        /// A null or empty Project returns every project; otherwise the key search on the Project
        /// column narrows the list. Exceptions are swallowed without logging and give an empty
        /// string.
        /// </summary>
        public string GetComboboxData(string Project)
        {
            try
            {
                string str="[]";
                if (Project==null || Project=="")
                {
                    List<tb_Project> resList = db.SearchAllInfo().ToList<tb_Project>();
                     str=JSONTools.ScriptSerialize(resList);
                }
                else
                { 
                     var resList = db.SearchInfoContains("Project", Project).ToList(); 
                     str=JSONTools.ScriptSerialize(resList);
                     
                }
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }
        /// <summary>
        /// page and pagesize arrive as strings, so a non-numeric value makes Convert.ToInt32 throw,
        /// which is logged and yields an empty string.
        /// </summary>
        public string SearchInfo(string page, string pagesize, string Project,string LocationID)
        {
            try
            {
                string str = "[]";
                int rowscount = 0;
                var resList = db.SearchAllInfo();
                if (!string.IsNullOrEmpty(LocationID))
                {
                    resList = resList.Where(p => p.LocationID == LocationID).ToList();               
                }
                if (!string.IsNullOrEmpty(Project))
                {
                    // String.Contains is an ordinal, case-sensitive substring test, and it runs
                    // after the LocationID filter.
                    resList = resList.Where(p => p.Project.Contains(Project)).ToList();
                }
                // With no matching rows the result is the bare "[]" rather than a total/rows
                // object.
                if (resList.Count > 0)
                {
                    // total counts every filtered row, not just the rows on the returned page.
                    rowscount = resList.Count;
                    // Example: page "3" with pagesize "10" skips 20 rows and takes rows 21 to 30,
                    // while page "1" skips none.
                    int length = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    resList = resList.Skip(length).Take(Convert.ToInt32(pagesize)).ToList();
                    List<ProjectModel> list = new List<ProjectModel>();
                    BasicBLL<tb_Location> ldb = new BasicBLL<tb_Location>();
                    // All locations are loaded once per call and matched in memory by ID; an
                    // unmatched LocationID leaves Location as the mapper set it.
                    List<tb_Location> LocationList = ldb.SearchAllInfo().ToList();
                    foreach (var item in resList)
                    {
                        ProjectModel md = Tool.Mapper<ProjectModel, tb_Project>(item);
                        var lmd = LocationList.FirstOrDefault(p => p.ID == item.LocationID);
                        if (lmd != null)
                        {
                            md.Location=lmd.Location;
                        }
                        list.Add(md);
                    }

                    JsonDataModel<ProjectModel> jsonData = new JsonDataModel<ProjectModel>();
                    jsonData.total = rowscount.ToString();
                    jsonData.rows = list ;
                    str = JSONTools.ScriptSerialize(jsonData);
                }
                return str;
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return "";
            } 
        }
         

        public bool AddInfo(tb_Project md)
        {
            try
            {
                // Any existing row with the same name but a different ID blocks the insert, while
                // a row with the same ID does not.
                var resList = db.SearchInfoByKey("Project", md.Project); 
                if (resList != null)
                { 
                    if (resList.Where(p => p.ID != md.ID).Count() > 0)
                    {
                        return false;
                    }
                }
                return db.AddInfo(md); 
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool UpdateInfo(tb_Project md)
        {
            try
            {
                // The name match here is exact, unlike the substring filter in SearchInfo, and
                // excluding the record's own ID lets it keep its current name.
                var resList = db.SearchAllInfo().Where(p => p.Project== md.Project && p.ID != md.ID).ToList(); 
                if (resList.Count > 0)
                {
                    return false;
                }
                // Only these two column names are handed to the update.
                string[] str = new string[] { "LocationID", "Project"};
                return db.UpdateInfo(md, str);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }

        public bool DelInfo(tb_Project md)
        {
            try
            {
                BasicBLL<tb_Product> pdb = new BasicBLL<tb_Product>();
                // A project still referenced by any product is never deleted, and false is
                // returned instead.
                var res = pdb.SearchAllInfo().Where(p=> p.ProjectID == md.ID).ToList(); 
                if (res.Count > 0)
                {
                    return false; 
                }
                return db.DelInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }
        /// <summary>
        /// Returns every project unfiltered; exceptions give an empty string without logging.
        /// </summary>
        public string GetData()
        {
            try
            {
                string str = "[]";
                var resList = db.SearchAllInfo().ToList();
                str = JSONTools.ScriptSerialize(resList);
                return str;
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
