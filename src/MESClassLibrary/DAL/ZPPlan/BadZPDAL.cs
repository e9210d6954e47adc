/*
 * Inserts one defect row for an assembly plan with a parameterized command; any exception is
 * logged and reported as false rather than thrown.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.ZPPlan
{
    /// <summary>
    /// 装配不良记录
    /// </summary>
    public class BadZPDAL
    {
        /// <summary>
        /// Not readonly: assigning it redirects every later insert, from every instance, because
        /// the name is joined into the SQL text.
        /// </summary>
        public static string TableName = "tb_Bad_ZP";

        /// <summary>
        /// 添加不良记录
        /// </summary>
        public bool AddInfo(BadZPModel md)
        {
            try
            {
                string sql = "insert into " + TableName + " (ID,PlanID,BadPosition,BadReason) values (@ID,@PlanID,@BadPosition,@BadReason)";
                // A null model property leaves Value null, which SqlClient treats as an unsupplied
                // parameter, so the insert throws and the method returns false; a null md ends the
                // same way.
                SqlParameter[] parameters =
                {
                    new SqlParameter("@ID", SqlDbType.VarChar) { Value = md.ID },
                    new SqlParameter("@PlanID", SqlDbType.VarChar) { Value = md.PlanID },
                    new SqlParameter("@BadPosition", SqlDbType.VarChar) { Value = md.BadPosition },
                    new SqlParameter("@BadReason", SqlDbType.VarChar) { Value = md.BadReason }
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
