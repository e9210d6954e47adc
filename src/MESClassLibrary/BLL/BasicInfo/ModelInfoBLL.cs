/*
 * Manages tb_ModelInfo records through a BasicBLL instance created in the constructor. Adds and
 * updates are refused when another record already has the same ModelNo. The query methods return
 * JSON: a paged object with total and rows, or a text/value list for a combobox. Every method
 * catches its exceptions and returns false, null or an empty string instead of throwing, and all
 * except GetComboboxData first log the exception with the calling method.
 */
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class ModelInfoBLL
    {
        BasicBLL<tb_ModelInfo> basicInfo = null;
        public ModelInfoBLL()
        {
            basicInfo = new BasicBLL<tb_ModelInfo>();
        }

        public bool AddInfo(tb_ModelInfo md)
        {
            try
            {
                // A null result is treated as no match. Rows with the same ID as md are ignored,
                // so only a different record that shares the ModelNo blocks the add.
                List<tb_ModelInfo> list = basicInfo.SearchInfoByKey("ModelNo", md.ModelNo);

                if (list != null && list.Where(p => p.ID != md.ID).Count() > 0)
                {
                    return false;
                }
                return basicInfo.AddInfo(md);
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool UpdateInfo(tb_ModelInfo md)
        {
            try
            {
                List<tb_ModelInfo> list = basicInfo.SearchAllInfo().Where(p => p.ModelNo == md.ModelNo && p.ID != md.ID).ToList();
                if (list.Count > 0)
                {
                    return false;
                }
                // Only these column names are passed to the update.
                return basicInfo.UpdateInfo(md, "ModelNo", "ModelName", "Version", "ModelLevel", "TransType",
                    "BoardCount", "IsCheckCollect", "IsCheckProduct", "Remark", "PartName", "EditUser", "EditOn");
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool DeleteInfo(tb_ModelInfo md)
        {
            try
            {
                return basicInfo.DelInfo(md);
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// Returns JSON with total set to the number of filtered rows and rows set to one page of
        /// them. A non-numeric page or pagesize throws inside the try, so the method logs the error
        /// and returns null.
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string ModelNo)
        {
            string jsonstr = "";
            int count = 0;
            try
            {
                List<tb_ModelInfo> list = basicInfo.SearchAllInfo();

                if (!string.IsNullOrEmpty(ModelNo)){
                    // Substring match on ModelNo, case-sensitive because string.Contains compares
                    // ordinally.
                    list = list.Where(p => p.ModelNo.Contains(ModelNo)).ToList();
                }

                // Counted before paging, so total reports every match rather than just the rows on
                // this page.
                count = list.Count;
                // Page numbers start at 1. For example, page "3" with pagesize "10" gives
                // StartIndex 20, so the page holds the 21st to 30th matching rows.
                int StartIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);

                list = list.Skip(StartIndex).Take(Convert.ToInt32(pagesize)).ToList();

                Model.JsonDataModel<tb_ModelInfo> jdModel = new Model.JsonDataModel<tb_ModelInfo>();

                jdModel.total = count.ToString();
                jdModel.rows = list;

                jsonstr = JSONTools.ScriptSerialize(jdModel);
                return jsonstr;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public tb_ModelInfo SearchInfoByID(string id)
        {
            try
            {
                return basicInfo.SearchInfoByID(id);
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public string GetComboboxData()
        {
            try
            {
                string jsonstr = "";
                // Sorted by ModelNo, but the text shown is ModelName and the value is ID.
                List<tb_ModelInfo> list = basicInfo.SearchAllInfo().OrderBy(c => c.ModelNo).ToList();

                List<Model.SelectModel> sdList = new List<Model.SelectModel>();

                foreach (tb_ModelInfo item in list)
                {
                    Model.SelectModel sd = new Model.SelectModel();
                    sd.textField = item.ModelName;
                    sd.valueField = item.ID;
                    sdList.Add(sd);
                }

                jsonstr = JSONTools.ScriptSerialize(sdList);

                return jsonstr;
            }
            catch (Exception)
            {
                // On failure the caller gets an empty string, and nothing is logged.
                return "";
            }
        }
    }
}
