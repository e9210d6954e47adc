/*
 * Adds, updates, deletes and pages through tb_Model_Update rows through a BasicBLL instance
 * created in the constructor. Unlike ModelInfoBLL, adding a row runs no duplicate check. Listing
 * is scoped to one ModelID and returned as paged JSON. Failures are logged with the calling method
 * and reported as false or null.
 */
using MESClassLibrary.DAL;
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class ModelUpdateBLL
    {

        BasicBLL<tb_Model_Update> basicInfo = null;
        public ModelUpdateBLL()
        {
            basicInfo = new BasicBLL<tb_Model_Update>();
        }

        public bool AddUpdateInfo(tb_Model_Update md)
        {
            try
            {
                return basicInfo.AddInfo(md);
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool UpdateInfo(tb_Model_Update md)
        {
            try
            {
                // Only these five column names are passed to the update, so UpdateInfo covers
                // state, remark, editor, edit time and MesNo.
                return basicInfo.UpdateInfo(md, "UpdateState", "UpdateRemark", "EditUser", "EditOn", "MesNo");
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        public bool DeleteInfo(tb_Model_Update md)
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
        /// Returns JSON with total and rows for one page of a single model's rows. On failure, such
        /// as a non-numeric page, it logs the error and returns null.
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string ModelID)
        {
            string jsonstr = "";
            int count = 0;
            try
            {

                List<tb_Model_Update> list = basicInfo.SearchInfoByKey("ModelID", ModelID);
                // Sorting by AddTime descending before paging puts the newest entries on page 1.
                list = list.OrderByDescending(c => c.AddTime).ToList();

                count = list.Count;
                // With page "2" and pagesize "5", StartIndex is 5, so rows 6 to 10 of the sorted
                // list are returned, while total still counts every row for the ModelID.
                int StartIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);

                list = list.Skip(StartIndex).Take(Convert.ToInt32(pagesize)).ToList();

                Model.JsonDataModel<tb_Model_Update> jdModel = new Model.JsonDataModel<tb_Model_Update>();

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

        public tb_Model_Update SearchInfoByID(string id)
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


    }
}
