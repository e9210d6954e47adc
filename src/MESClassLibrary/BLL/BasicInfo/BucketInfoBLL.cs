/*
 * Manages bucket records through a generic BasicBLL<tb_BucketInfo> helper that the constructor
 * creates and every method shares. Add and update first refuse a record whose BucketCode is
 * already held by a different in-use record, then hand the write to the helper. Delete and lookup
 * by ID go straight to the helper. The listing methods load all records, filter or reshape them in
 * memory, and serialize the result to JSON for paged grids and combo boxes. Exceptions are logged
 * through LogErrBLL and returned as false, null or an empty string instead of being thrown.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class BucketInfoBLL
    {
        BasicBLL<tb_BucketInfo> basicbll = null;

        public BucketInfoBLL()
	    {
            basicbll = new BasicBLL<tb_BucketInfo>();
        }


        public bool AddInfo(tb_BucketInfo md)
        {
            try
            {
                List<tb_BucketInfo> list = basicbll.SearchInfoByKey("BucketCode", md.BucketCode);
                if (list != null)
                {
                    // A record with the same code blocks the add only if it has a different ID and
                    // IsUsing equals 1, so codes held by records with any other IsUsing value can
                    // be reused.
                    if (list.Where(p => p.ID != md.ID && p.IsUsing == 1).Count()>0)
                    {
                        return false;    
                    }
                }
                return basicbll.AddInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool UpdateInfo(tb_BucketInfo md)
        {
            try
            {
                List<tb_BucketInfo> list0 = basicbll.SearchAllInfo();
                // This applies the same duplicate rule as AddInfo, but it filters the full table
                // in memory instead of searching by key.
                List<tb_BucketInfo> list = list0.Where(p => p.BucketCode == md.BucketCode && p.ID != md.ID && p.IsUsing == 1).ToList();
                if (list.Count > 0)
                {
                    return false;
                }
                // These field names are passed to BasicBLL.UpdateInfo, and that method decides how
                // the list shapes the update.
                string[] list1 = { "ID",  "BucketCode" , "BucketName"  };                 
                return basicbll.UpdateInfo(md,list1);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public bool DeleteInfo(tb_BucketInfo md)
        {
            try
            {
               
                return basicbll.DelInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public string SearchInfoAll(string page, string pagesize, string BucketCode)
        {
            try
            {
                string result = "[]";
                int total = 0;
                List<tb_BucketInfo> list = basicbll.SearchAllInfo();
                if (!string.IsNullOrEmpty(BucketCode))
                {
                    // Matching is a case-sensitive substring test, so "B0" matches both "B01" and
                    // "XB02".
                    list = list.Where(p => p.BucketCode.Contains(BucketCode)).ToList();
                }
                
                // The total is counted after the code filter but before paging, so the grid gets
                // the full number of matches.
                total = list.Count;
                // The page number starts at 1. For example, page "3" with pagesize "10" gives a
                // currIdx of 20, so rows 21 to 30 are returned. A non-numeric page or pagesize
                // makes Convert throw, and the method then returns null.
                int currIdx = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                list = list.Skip(currIdx).Take(Convert.ToInt32(pagesize)).ToList();
                return JSONTools.ScriptSerialize(new Model.JsonDataModel<tb_BucketInfo> { total = total.ToString(), rows = list });
               
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        public tb_BucketInfo SearchInfoByID(string id)
        {
            try
            {
                return basicbll.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public string GetComboboxData()
        {
            try
            {
                string result = "[]";
                List<tb_BucketInfo> list = basicbll.SearchAllInfo().ToList();

                List<Model.SelectModel> list2 = new List<Model.SelectModel>();

                foreach (tb_BucketInfo tb in list)
                {
                    Model.SelectModel select = new Model.SelectModel();
                    // The display text joins the code and the name with four underscores, so code
                    // "B01" and name "Red" show as "B01____Red". The value is the record ID.
                    select.textField = tb.BucketCode + "____" + tb.BucketName;
                    select.valueField = tb.ID;
                    list2.Add(select);
                }
                result = JSONTools.ScriptSerialize(list2);
                return result;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // On failure this method returns an empty string, while SearchInfoAll returns
                // null.
                return "";
            }
        }
    }
}
