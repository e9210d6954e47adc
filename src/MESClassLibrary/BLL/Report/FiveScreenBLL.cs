/*
 * Manages tb_Report_FiveScreen report records through one generic BasicBLL instance, created in
 * the constructor and shared by every method. Writes return the BasicBLL result, or false after
 * logging an exception; reads return a record, a paged JSON string or null. The paged query loads
 * all records, counts them, then cuts one page in memory before serializing. Updates pass a fixed
 * list of property names with the record, and the lookup by name picks the newest row by
 * CreateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.BLL.Report
{
    public class FiveScreenBLL
    {
        /// <summary>
        /// Created once per FiveScreenBLL object and used by all its methods; the class has no
        /// other state.
        /// </summary>
        private BasicBLL<tb_Report_FiveScreen> info;

        public FiveScreenBLL()
        {
            info = new BasicBLL<tb_Report_FiveScreen>();
        }



        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Report_FiveScreen md)
        {
            try
            {
                // Whatever BasicBLL reports is returned unchanged; only thrown exceptions are
                // mapped to false below.
                bool t = info.AddInfo(md);
                return t;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Report_FiveScreen md)
        {
            try
            {
                // These names go to BasicBLL.UpdateInfo together with the record. They are plain
                // strings, so the compiler does not check them against tb_Report_FiveScreen. A
                // renamed or newly added property needs a matching change here, or it is not among
                // the names passed for the update.
                string[] updateProperties = {
                                      "name",
                                      "DownInspectionTimeA",
                                      "QCOutaPassFPYSumDayBoxNumA",
                                      "SFCOutaPassFPYSumDayBoxNumA",
                                      "SFCOutaPassFPYSumDayHourNumA",
                                      "SFCOutaPassFPYQualifiedSumBoxNumA",
                                      "SFCOutaPassFPYQualifiedSumHourNumA",
                                      "SFCOutaPassFPYNotQualifiedSumBoxNumA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumProblemA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumStationA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumPersonA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumOverhaulA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumInspectionA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumMaterialsA",
                                      "SFCOutaPassFPYNotQualifiedSumHourNumOtherA",
                                      "TechnicalStandardsStipulateSumA",
                                      "TechnicalStandardsIllegalSumA",
                                      "TechnicalStandardsIllegalContentA",
                                      "TechnicalStandardsIllegalImprovementSumA",
                                      "SFCOutNonstandardOutSumPieceNumA",
                                      "SFCOutNonstandardOutSumPieceNumProblemA",
                                      "SFCOutNonstandardOutSumPieceNumStationA",
                                      "SFCOutNonstandardOutSumPieceNumPersonA",
                                      "SFCOutNonstandardOutSumPieceNumOverhaulA",
                                      "SFCOutNonstandardOutSumPieceNumInspectionA",
                                      "SFCOutNonstandardOutSumPieceNumMaterialsA",
                                      "SFCOutNonstandardOutSumPieceNumOtherA",
                                      "CoordinateValueXA",
                                      "CoordinateValueYA",
                                      "ProBufferRateA",
                                      "ProBufferContentA",
                                      "ProBufferCarAllTimeA",
                                      "ProBufferCarFillingTimeA",
                                      "LineSizeA",
                                      "LineMoveA",
                                      "ReadyPackageCoordinateXA",
                                      "ReadyPackageCoordinateYA",
                                      "ReadyPackageCapacityA",
                                      "ReadyPackageOccupationA",
                                      "ReadyPackageStayTimeA",
                                      "ReadyPackageTransferTimeA",
                                      "ReadyPackageContentA",
                                      "ReadyPackageInLineCoordinateXA",
                                      "ReadyPackageInLineCoordinateYA"
                                  };
                bool t = info.UpdateInfo(md, updateProperties);
                return t;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Report_FiveScreen md)
        {
            try
            {
                // Deletes using the passed record and returns BasicBLL's own success flag.
                bool t = info.DelInfo(md);
                return t;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string r = "";
                int len = 0;
                // Every record is loaded into memory before paging, so the total is the full table
                // size and the page is cut afterwards.
                List<tb_Report_FiveScreen> lpmd = info.SearchAllInfo();
                len = lpmd.Count;
                // This is the zero-based offset of the page's first row. For example, page "3"
                // with pagesize "20" gives (3 - 1) * 20 = 40, so rows 41 to 60 are returned.
                // Non-numeric text makes Convert.ToInt32 throw, and the method returns null.
                int pageInt = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                // Skip with a negative offset, as from page "0", skips nothing. Take past the end
                // returns only the remaining rows, so an out-of-range page yields a short or empty
                // list rather than an error.
                lpmd = lpmd.Skip(pageInt).Take(Convert.ToInt32(pagesize)).ToList();
                // total is the count before paging, as text; rows holds only this page.
                Model.JsonDataModel<tb_Report_FiveScreen> jm = new JsonDataModel<tb_Report_FiveScreen>()
                {
                    total = len.ToString(),
                    rows = lpmd
                };
                return JSONTools.ScriptSerialize(jm);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public tb_Report_FiveScreen SearchInfoByID(string  id)
        {
            try
            {
                // The key is passed as a string, and a thrown exception reaches the caller as
                // null.
                tb_Report_FiveScreen md = info.SearchInfoByID(id);
                return md;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 通过名称查询最新数据
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public tb_Report_FiveScreen SearchInfoByNameLast(string name)
        {
            // Unlike the other methods, this one has no try/catch, so an exception from the lookup
            // propagates to the caller.
            List<tb_Report_FiveScreen> lmd = info.SearchInfoByKey("name", name);
            // Sorting by CreateTime descending puts the newest record first. For example, of two
            // rows with the same name created at 08:00 and 09:30, the 09:30 one is returned. With
            // no match, FirstOrDefault gives null.
            tb_Report_FiveScreen res = lmd.OrderByDescending(c => c.CreateTime).FirstOrDefault();
            if (res != null)
            {
                return res;
            }
            else
            {
                return null;
            }
        }

    }
}
