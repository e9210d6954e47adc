/*
 * Reads and writes rows of tb_HybridPlan, each keyed by a string ID that the caller supplies.
 * SearchAllPlan lists the plans whose IsFinish is 0, AddInfo creates a plan, UpdateInfo replaces
 * its PlanCount, UpdateQty adds one to its Qty and DelInfo removes it. Each method makes its own
 * SqlHelper call with the connection string from GetConnSting, so no state is kept between calls.
 * Exceptions never reach the caller: each is logged through LogErrBLL with the current method, and
 * the caller gets null or false.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using System.Reflection;

namespace MESClassLibrary.DAL.Hybrid
{
    /// <summary>
    /// 切换板计划表DAL层
    /// </summary>
    public class HybridPlanDAL
    {
        #region "查询计划"

        /// <summary>
        /// 查询所有未生产的计划
        /// 2019.7.6
        /// </summary>
        /// <returns></returns>
        public DataTable SearchAllPlan()
        {
            try
            {
                // ORDER BY CreateTime puts the oldest plans first. Finished plans (IsFinish not 0)
                // are left out, and an empty table means there is no open plan.
                string sql = "SELECT * from tb_HybridPlan where IsFinish=0 order by CreateTime";

                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, null);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region "更新计划"

        /// <summary>
        /// 增加计划
        /// 2019.7.3
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(HybridPlanModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] param = null;

                // Only ID, ProductName, Color and PlanCount are written. Every other column of the
                // new row, such as IsFinish, CreateTime and Qty, gets whatever the table gives to
                // unlisted columns.
                sql = " insert into tb_HybridPlan(ID,ProductName,Color,PlanCount";
                sql += ") VALUES (";
                sql += "@ID,";
                sql += "@ProductName,";
                sql += "@Color,";
                sql += "@PlanCount)";

                param = new SqlParameter[] {                   
                    new SqlParameter("@ID",SqlDbType.VarChar),
                    new SqlParameter("@ProductName",SqlDbType.VarChar),
                    new SqlParameter("@Color",SqlDbType.VarChar),
                    new SqlParameter("@PlanCount",SqlDbType.Int)
                };

                param[0].Value = md.ID;
                param[1].Value = md.ProductName;
                param[2].Value = md.Color;
                param[3].Value = md.PlanCount;

                // True means only that the insert did not throw. If the table rejects the row, for
                // example because of a key clash on ID, the exception is logged and the method
                // returns false.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);
                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改计划
        /// 2019.7.9
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(HybridPlanModel md)
        {
            try
            {
                // Only PlanCount is changed, and the row is matched by ID. When no row has that
                // ID, the statement affects nothing but the method still returns true.
                string sql = "update tb_HybridPlan set PlanCount=@PlanCount where ID=@ID";

                SqlParameter[] param = null;

                param = new SqlParameter[] {
                              new SqlParameter("@ID",SqlDbType.VarChar),
                              new SqlParameter("@PlanCount",SqlDbType.Int)
                };
                param[0].Value = md.ID;
                param[1].Value = md.PlanCount;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 更新完成数目
        /// 2019.7.6
        /// </summary>
        /// <returns></returns>
        public bool UpdateQty(HybridPlanModel md)
        {
            try
            {

                // The server does the increment inside one statement, so the caller never reads
                // Qty first; a row with Qty 4 holds 5 after one call. Nothing here compares Qty
                // with PlanCount or sets IsFinish.
                string sql = "update tb_HybridPlan set Qty=Qty+1 where ID=@ID";
                SqlParameter[] param = null;

                param = new SqlParameter[] {
                              new SqlParameter("@ID",SqlDbType.VarChar)
                       
                };
                param[0].Value = md.ID;
               
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除计划
        /// 2019.7.8
        /// </summary>
        /// <returns></returns>
        public bool DelInfo(HybridPlanModel md)
        {
            try
            {

                // The row is removed outright rather than flagged. An unknown ID deletes nothing
                // and still returns true.
                string sql = "delete from tb_HybridPlan  where ID=@ID";
                SqlParameter[] param = null;

                param = new SqlParameter[] {
                              new SqlParameter("@ID",SqlDbType.VarChar)
                       
                };
                param[0].Value = md.ID;
               
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public HybridPlanDAL()
        {
        }

    }
}
