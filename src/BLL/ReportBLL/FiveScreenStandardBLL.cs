/*
 * Provides add, update, delete, paged-list and by-ID lookup for five-screen standard report
 * records, each passing straight to a generic data helper created in the constructor. Every method
 * catches any exception, logs it with the calling method through LogErrBLL, and returns false or
 * null instead of throwing. Updates first check that no other record already uses the same Name.
 * The paged list loads every row, slices out one page, and returns it as JSON together with the
 * full row count.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;


namespace MESClassLibrary.BLL.Report
{
    public class FiveScreenStandardBLL
    {
         /// <summary>
         /// Generic data helper for the report table, created in the constructor; every method goes
         /// through it.
         /// </summary>
         private BasicBLL<tb_Report_FiveScreenStandard> _DAL;

         /// <summary>
         /// 添加
         /// </summary>
         /// <param name="md">对象</param>
         /// <returns></returns>
         public bool AddInfo(tb_Report_FiveScreenStandard md)
         {
             try
             {
                 return _DAL.AddInfo(md);
             }
             catch (Exception error)
             {
                 // The exception is logged and turned into false, so a caller sees a failed add,
                 // not an error.
                 LogErrBLL.AddInfo(error.ToString(), MethodBase.GetCurrentMethod());
                 return false;
             }
         }
         
          /// <summary>
          /// 根据ID修改基本信息
          /// </summary>
          /// <param name="md"></param>
          /// <returns></returns>
         public bool UpdateInfo(tb_Report_FiveScreenStandard md)
         {
             try
             {
                 // A name clash counts only with a different ID, so a record can keep its own
                 // Name; any clash makes the update return false without writing.
                 List<tb_Report_FiveScreenStandard> wheremd = _DAL.SearchAllInfo().Where(p => p.Name == md.Name && p.ID != md.ID).ToList();
                 if (wheremd.Count > 0)
                 {
                     return false;
                 }
                 else
                 {
                     // Only these property names are passed to the update, so the fields it writes
                     // are limited to this set.
                     string[] updateString = { "Name", "Alpha", "Beta", "Gamma", "A", "AlphaGamma", "SA", "SAG", "SR30", "SR82", "R30", "R82", "Remark", "Revision" };
                     return _DAL.UpdateInfo(md, updateString);
                 }
             }
             catch (Exception error)
             {
                 LogErrBLL.AddInfo(error.ToString(), MethodBase.GetCurrentMethod());
                 return false;
             }
         }
        /// <summary>
        /// 根据ID进行删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Report_FiveScreenStandard md)
        {
            try
            {
                return _DAL.DelInfo(md);
            }
            catch (Exception error)
            {
                LogErrBLL.AddInfo(error.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 异步加载分页参数
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string jsonString = "";
                int count = 0;//定义查询结果总数

                // Every row is loaded before paging, and count holds the total before slicing so
                // the client can work out the page count.
                List<tb_Report_FiveScreenStandard> AllResult = _DAL.SearchAllInfo();
                count = AllResult.Count;

                // For example, page "3" with pagesize "10" gives dataIndex 20, so rows 21 to 30
                // are returned; text that is not a number throws and is caught below.
                int dataIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                AllResult = AllResult.Skip(dataIndex).Take(Convert.ToInt32(pagesize)).ToList();

                // The result is JSON with total as a string and rows holding only the current
                // page.
                return JSONTools.ScriptSerialize(new JsonDataModel<tb_Report_FiveScreenStandard>() { total = count.ToString(), rows = AllResult });
            }
            catch (Exception error)
            {
                LogErrBLL.AddInfo(error.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // Any failure, including a bad page or pagesize, gives null rather than JSON.
                return null;
            }
        }

        /// <summary>
        /// 根据ID查找基本参数
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns></returns>
        public tb_Report_FiveScreenStandard SearchInfoByID(string id)
        {
            try
            {
                return _DAL.SearchInfoByID(id);
            }
            catch (Exception error)
            {
                LogErrBLL.AddInfo(error.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        public FiveScreenStandardBLL()
         {
             // The helper must exist before any method runs, so it is built here.
             this._DAL = new BasicBLL<tb_Report_FiveScreenStandard>();
         }
    }
}
