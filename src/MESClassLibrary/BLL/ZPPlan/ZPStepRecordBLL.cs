/*
 * Wraps step-record data access so that callers never see an exception. Every method except
 * AddInfo forwards its arguments to the shared ZPStepRecordDAL instance and returns its result.
 * AddInfo runs its own parameterized INSERT through SqlHelper. Any exception is logged through
 * LogErrBLL, and the method returns false, null or 0 instead, so callers must check those values.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Data.Entity;
using MESClassLibrary.DAL;
using System.Linq.Expressions;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using System.Data;
using MESClassLibrary.DAL.ZPPlan;
using System.Data.SqlClient;
namespace MESClassLibrary.BLL.ZPPlan
{
    public class ZPStepRecordBLL
    {
        BasicBLL<tb_ZPStepRecord> db = new BasicBLL<tb_ZPStepRecord>();
        /// <summary>
        /// Each BLL instance gets its own DAL object, and every method except AddInfo goes through
        /// it.
        /// </summary>
        ZPStepRecordDAL da = new ZPStepRecordDAL();

        /// <summary>
        /// A false result can mean either that the DAL reported failure or that an exception was
        /// caught and logged.
        /// </summary>
        public bool DelInfoByStation(string station, string barcode)
        {
            try
            {
                return da.DelInfoByStation(station, barcode);
            }
            catch (Exception ex)
            {
                // MethodBase.GetCurrentMethod records which method failed in the error log.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return false;
            }
        }

        public bool AddInfo(tb_ZPStepRecord md)
        {
            try
            {
                // Inserts one row, with all eight column values bound as parameters rather than
                // concatenated into the SQL.
                var sql = @"insert into tb_ZPStepRecord (BarCode,StationID,Step,MouldNo,KeyBarCode,IsOK,CreateTime,PlanID) 
                            values (@BarCode,@StationID,@Step,@MouldNo,@KeyBarCode,@IsOK,@CreateTime,@PlanID)";
                // BarCode, MouldNo and KeyBarCode map a null to DBNull.Value, so the row stores
                // SQL NULL; StationID and PlanID are assigned as they are.
                SqlParameter[] para = new SqlParameter[]{  
                    new SqlParameter("@BarCode",SqlDbType.VarChar) {Value=(object)md.BarCode ?? DBNull.Value},
                    new SqlParameter("@StationID",SqlDbType.VarChar) {Value=md.StationID},
                    new SqlParameter("@Step",SqlDbType.Int) {Value=md.Step},
                    new SqlParameter("@MouldNo",SqlDbType.VarChar) {Value=(object)md.MouldNo ?? DBNull.Value},
                    new SqlParameter("@KeyBarCode",SqlDbType.VarChar) {Value=(object)md.KeyBarCode ?? DBNull.Value},
                    new SqlParameter("@IsOK",SqlDbType.Int) {Value=md.IsOK},
                    new SqlParameter("@CreateTime",SqlDbType.DateTime) {Value=md.CreateTime},
                    new SqlParameter("@PlanID",SqlDbType.VarChar) {Value=md.PlanID}
                };
                // The affected-row count is discarded, so true only means no exception occurred.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);

                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return false;
            }
        }

        /// <summary>
        /// Returns null on error, so callers must check for null before reading rows.
        /// </summary>
        public DataTable SearchStepByStation(string station, string PlanID, string barCode)
        {
            try
            {
                return da.SearchStepByStation(station, PlanID, barCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        /// <summary>
        /// Same null-on-error contract as SearchStepByStation.
        /// </summary>
        public DataTable SearchBeforStep(string station,int step)
        {
            try
            {
                return da.SearchBeforStep(station,step);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        public bool UpdateBarCode(string stationID, string barcode, string planID)
        {
            try
            {
                return da.UpdateBarCode(stationID, barcode, planID);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Logged failures return false, the same value as a DAL-reported failure.
                return false;
            }
        }

        /// <summary>
        /// 查询已经完成
        /// </summary>
        public int CompleteStep(string barcode)
        {
            // A caught exception yields 0, which cannot be told apart from a DAL result of 0.
            try
            {
                return da.CompleteStep(barcode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return 0;
            }
        }


        /// <summary>
        /// Like CompleteStep, an error returns 0, the same value the DAL may legitimately return.
        /// </summary>
        public int isScan(string barCode, string stationID, int step)
        {
            try
            {
                return da.isScan(barCode, stationID, step);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return 0;
            }
        }

    }
}
