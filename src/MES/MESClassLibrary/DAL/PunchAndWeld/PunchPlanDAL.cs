/*
 * Runs parameterized SQL against `tb_PunchPlan` through `SqlHelper`. Both read queries return only
 * unfinished plans (IsFinish = 0), oldest CreateTime first. Each write runs one statement and
 * returns true whenever no exception is thrown, whatever number of rows it touched. Except in
 * `SearchAllPlan`, errors are logged here and returned as null or false.
 */
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchPlanDAL
    {
        /// <summary>
        /// Picks the single oldest unfinished plan for one device, using `top 1` with ascending
        /// CreateTime. It returns an empty table when the device has no open plan.
        /// </summary>
        public DataTable SearchPlan(string deviceNo)
        {
            try
            {
                string sql = @"SELECT top 1 dbo.tb_PunchPlan.ID, dbo.tb_PunchPlan.DeviceNo, dbo.tb_PunchPlan.PlanCount, dbo.tb_PunchPlan.CompleteCount, 
                            dbo.tb_PunchPlan.BadCount, dbo.tb_PunchPlan.IsFinish, dbo.tb_Product.PartNo, dbo.tb_Product.ProductName
                            FROM dbo.tb_PunchPlan LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_PunchPlan.ProductID = dbo.tb_Product.ProductID where dbo.tb_PunchPlan.DeviceNo=@DeviceNo and IsFinish=0 order by CreateTime";

                SqlParameter[] sp = null;
                sp = new SqlParameter[1];
                // The device number is typed as VarChar and passed as a parameter, not
                // concatenated into the SQL.
                sp[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                sp[0].Value = deviceNo;
                return MESClassLibrary.DAL.SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sp).Tables[0]; ;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// This method has no try/catch, so connection or SQL errors reach the caller.
        /// </summary>
        public DataTable SearchAllPlan()
        {
            // Also joins `tb_PunchDevice` to add DeviceName. The outer joins keep plans whose
            // device or product row is missing, with nulls in those columns.
            string sql = @"SELECT dbo.tb_PunchPlan.ID, dbo.tb_PunchPlan.DeviceNo, dbo.tb_PunchPlan.PlanCount, dbo.tb_PunchPlan.CompleteCount, 
                            dbo.tb_PunchPlan.BadCount, dbo.tb_PunchPlan.IsFinish, dbo.tb_Product.PartNo, dbo.tb_Product.ProductName, 
                            dbo.tb_PunchDevice.DeviceName
                            FROM dbo.tb_PunchPlan LEFT OUTER JOIN
                            dbo.tb_PunchDevice ON dbo.tb_PunchPlan.DeviceNo = dbo.tb_PunchDevice.DeviceNo LEFT OUTER JOIN
                            dbo.tb_Product ON dbo.tb_PunchPlan.ProductID = dbo.tb_Product.ProductID where IsFinish=0 order by CreateTime";            
            // The query needs no parameters, so null is passed.
            return MESClassLibrary.DAL.SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null).Tables[0]; ;
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(PunchPlanModel md)
        {
            // Only ID, DeviceNo, ProductID and PlanCount are written, and the ID must come from
            // the caller. The other columns get whatever the table supplies.
            try
            {
                string sql = "";
                SqlParameter[] sp = null;
                // Assembled, the statement reads: insert into
                // tb_PunchPlan(ID,DeviceNo,ProductID,PlanCount) VALUES
                // (@ID,@DeviceNo,@ProductID,@PlanCount).
                sql = " insert into tb_PunchPlan(ID,DeviceNo,ProductID,PlanCount";
                sql = sql + ") VALUES (";
                sql = sql + "@ID,";
                sql = sql + "@DeviceNo,";
                sql = sql + "@ProductID,";
                sql = sql + "@PlanCount)";
                sp = new SqlParameter[4];
                sp[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sp[0].Value = md.ID;
                sp[1] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                sp[1].Value = md.DeviceNo;
                sp[2] = new SqlParameter("@ProductID", SqlDbType.VarChar);
                sp[2].Value = md.ProductID;
                sp[3] = new SqlParameter("@PlanCount", SqlDbType.Int);
                sp[3].Value = md.PlanCount;
                // The affected-row count is ignored; true means only that the statement did not
                // throw.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, sp);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(PunchPlanModel md)
        {
            try
            {
                // Only PlanCount changes. CompleteCount and IsFinish are left as they are, even if
                // the new plan count is below the completed count.
                string sql = "update tb_PunchPlan set PlanCount=@PlanCount where ID=@ID";
                SqlParameter[] sp = null;
                sp = new SqlParameter[2];
                sp[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sp[0].Value = md.ID;
              
                sp[1] = new SqlParameter("@PlanCount", SqlDbType.Int);
                sp[1].Value = md.PlanCount;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, sp);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 完成加1
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateDty(PunchPlanModel md)
        {
            try
            {
                // The increment happens inside SQL, so it builds on the stored value rather than
                // on a count held in md. Example: a stored 7 becomes 8. Nothing here compares the
                // result with PlanCount or sets IsFinish.
                string sql = "update tb_PunchPlan set CompleteCount=CompleteCount+1 where ID=@ID";
                SqlParameter[] sp = null;
                sp = new SqlParameter[1];
                sp[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sp[0].Value = md.ID;                             
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, sp);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(PunchPlanModel md)
        {
            try
            {
                // An ID that matches no row deletes nothing, yet the method still returns true.
                string sql = "delete from tb_PunchPlan  where ID=@ID";
                SqlParameter[] sp = null;
                sp = new SqlParameter[1];
                sp[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                sp[0].Value = md.ID;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, sp);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
