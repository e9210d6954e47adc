/*
 * Reads and writes tb_ZPStepRecord, the per-station pass records of a barcode within a plan.
 * Methods that take a station number map it to StationID through a subquery on tb_Station.
 * UpdateBarCode and isScan take the StationID directly. Null string arguments are bound as empty
 * strings. On an exception, each method logs through LogErrBLL.AddInfo and returns false, null or
 * 0, so an error looks like "nothing found" to a caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.ZPPlan
{
    public class ZPStepRecordDAL
    {
        /// <summary>
        /// 根据工位删除过站记录
        /// </summary>
        /// <param name="station"></param>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public bool DelInfoByStation(string station, string barcode)
        {
            try
            {
                // If no station has this number, the subquery yields NULL and nothing is deleted.
                // If the number matches several stations, SQL Server raises an error, which is
                // caught and returned as false.
                string sql = "delete from tb_ZPStepRecord where StationID=(select StationID from dbo.tb_Station where StationNo =@station ) and BarCode=@barcode";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@station",SqlDbType.VarChar){Value=station ?? ""},
                    new SqlParameter("@barcode",SqlDbType.VarChar){Value=barcode ?? ""}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查找该工位下过站记录
        /// </summary>
        /// <param name="station"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable SearchStepByStation(string station,string PlanID,string barCode)
        {
            try
            {
                // The WHERE test on s.StationNo discards rows whose station did not join, so only
                // the tb_ZPPlan join really stays optional. isnull(r.BarCode,'') lets a null or
                // empty barCode match records whose BarCode is still NULL, which are the rows
                // UpdateBarCode fills later. Only IsOK=1 records are returned.
                string sql = @"SELECT r.ID, r.BarCode, r.StationID, r.Step, r.MouldNo, r.KeyBarCode, r.IsOK, r.CreateTime, r.PlanID, s.StationNo, 
                            dbo.tb_ZPPlan.PartNo
                            FROM dbo.tb_ZPStepRecord AS r LEFT OUTER JOIN
                            dbo.tb_ZPPlan ON r.PlanID = dbo.tb_ZPPlan.ID LEFT OUTER JOIN
                            dbo.tb_Station AS s ON r.StationID = s.StationID
                            where s.StationNo=@station  and r.PlanID=@PlanID
                            and isnull(r.BarCode,'')=@barCode and r.IsOK=1 ";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@station",SqlDbType.VarChar){Value=station ?? ""},
                    new SqlParameter("@PlanID",SqlDbType.VarChar){Value=PlanID ?? ""},
                    new SqlParameter("@barCode",SqlDbType.VarChar){Value=barCode ?? ""}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查找上一站记录
        /// </summary>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable SearchBeforStep(string station,int  step)
        {
            try
            {
                // This returns the most recent step records at the station by descending ID. For
                // example, step 2 yields the last two records. A negative step makes SQL Server
                // reject the TOP value, and the caller then receives null.
                string sql = @"select top (@i) * from tb_ZPStepRecord where stationID=(select stationID from tb_station where stationNo=@station) order by ID DESC";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@i",SqlDbType.Int){Value=step},
                    new SqlParameter("@station",SqlDbType.NVarChar){Value=station ?? ""}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 更新进站位码
        /// </summary>
        /// <param name="stationID"></param>
        /// <param name="barcode"></param>
        /// <param name="planID"></param>
        /// <returns></returns>
        public bool UpdateBarCode(string stationID, string barcode, string planID)
        {
            try
            {
                // Only records whose BarCode is NULL are filled. A record already holding an empty
                // string is not touched, and stationID here is the ID itself rather than a station
                // number.
                string sql = @"update tb_ZPStepRecord set BarCode=@barcode where StationID=@stationID and PlanID=@planID and BarCode is null";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@barcode",SqlDbType.VarChar){Value=barcode ?? ""},
                    new SqlParameter("@stationID",SqlDbType.VarChar){Value=stationID ?? ""},
                    new SqlParameter("@planID",SqlDbType.VarChar){Value=planID ?? ""}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 完成工序数
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public int CompleteStep(string barcode)
        {
            try
            {
                // This counts good passes of the barcode across all stations and plans.
                string sql = "select Count(*) as aa from tb_ZPStepRecord where BarCode=@barcode and IsOK=1 ";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@barcode",SqlDbType.VarChar){Value=barcode ?? ""}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                // COUNT(*) always returns exactly one row, so this branch is reached whenever the
                // query runs.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return Convert.ToInt32(dt.Rows[0]["aa"]);
                }
                else
                    return 0;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                // A failed query also returns 0, so a caller cannot tell an error from a barcode
                // with no passes.
                return 0;
            }
        }
        /// <summary>
        /// 判断是否过本站
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="stationID"></param>
        /// <returns></returns>
        public int isScan(string barCode,string stationID,int step)
        {
            try
            {
                int count = 0;
                // Records are matched on barcode, station ID and step regardless of IsOK. A result
                // of 0 means no such record, and duplicates make the count exceed 1.
                string sql = "select BarCode from tb_ZPStepRecord where BarCode=@barCode" +
                    " and StationID=@stationID and Step=@step";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@barCode",SqlDbType.VarChar){Value=barCode ?? ""},
                    new SqlParameter("@stationID",SqlDbType.VarChar){Value=stationID ?? ""},
                    new SqlParameter("@step",SqlDbType.Int){Value=step}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                if (dt != null && dt.Rows.Count >0)
                {
                    count = dt.Rows.Count;
                }
                return count;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return 0;
            }
        }
    }
}
