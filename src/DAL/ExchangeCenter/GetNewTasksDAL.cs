/*
 * Inserts one task record from a GetNewTasksModel into the table named by TableName, mapping each
 * of the twenty model properties to a parameter of one INSERT statement. AddInfo builds the SQL,
 * fills the parameter array by position, swaps nulls for DBNull.Value and runs the statement
 * through SqlHelper on the connection string from SqlHelper.GetConnSting(). Any exception is
 * written to the error log and turned into a false result, so callers learn of a failure only
 * through the return value.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.ExchangeCenter
{
    public class GetNewTasksDAL
    {
        /// <summary>
        /// Table name concatenated straight into the INSERT text; it is public, static and
        /// writable, so changing it redirects every later insert from every instance. It is
        /// separate from the TableName column that the statement also fills.
        /// </summary>
        public static string TableName = "[GetNewTasks]";

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="md">数据类</param>
        /// <returns>返回true表示成功，返回false表示失败</returns>
        public bool AddInfo(GetNewTasksModel md)
        {
            // Success is reported as soon as ExecuteNonQuery returns without throwing; the number
            // of affected rows is not checked.
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // The column list and the VALUES list must keep the same order and the same twenty
                // names as the parameter array below; a name used in the SQL but absent from the
                // array fails at execution.
                strSql = @" INSERT INTO  " + TableName + @"(
                                   TaskState,
                                   TaskID,
                                   TableName,
                                   TableName2,
                                   TableName3,
                                   Creator,
                                   DataCount,
                                   Subscriber,
                                   FailedCount,
                                   FailedInfo,
                                   Domain,
                                   Site,
                                   GUID,
                                   UID,
                                   CreateUser,
                                   CreateTime,
                                   Remark,
                                   UpdateUser,
                                   UpdateTime,
                                   IsChecked)
                                                VALUES(
                                            @TaskState,
                                            @TaskID,
                                            @TableName,
                                            @TableName2,
                                            @TableName3,
                                            @Creator,
                                            @DataCount,
                                            @Subscriber,
                                            @FailedCount,
                                            @FailedInfo,
                                            @Domain,
                                            @Site,
                                            @GUID,
                                            @UID,
                                            @CreateUser,
                                            @CreateTime,
                                            @Remark,
                                            @UpdateUser,
                                            @UpdateTime,
                                            @IsChecked
                                            )
                                            ";

                // Every parameter is declared VarChar, whatever the model property holds.
                // Positions 0 to 19 are what the assignments below index into, so inserting or
                // reordering an entry here shifts every later index.
                parameters = new SqlParameter[]{
                                                        new SqlParameter("@TaskState", SqlDbType.VarChar),
                                                        new SqlParameter("@TaskID", SqlDbType.VarChar),
                                                        new SqlParameter("@TableName", SqlDbType.VarChar),
                                                        new SqlParameter("@TableName2", SqlDbType.VarChar),
                                                        new SqlParameter("@TableName3", SqlDbType.VarChar),
                                                        new SqlParameter("@Creator", SqlDbType.VarChar),
                                                        new SqlParameter("@DataCount", SqlDbType.VarChar),
                                                        new SqlParameter("@Subscriber", SqlDbType.VarChar),
                                                        new SqlParameter("@FailedCount", SqlDbType.VarChar),
                                                        new SqlParameter("@FailedInfo", SqlDbType.VarChar),
                                                        new SqlParameter("@Domain", SqlDbType.VarChar),
                                                        new SqlParameter("@Site", SqlDbType.VarChar),
                                                        new SqlParameter("@GUID", SqlDbType.VarChar),
                                                        new SqlParameter("@UID", SqlDbType.VarChar),
                                                        new SqlParameter("@CreateUser", SqlDbType.VarChar),
                                                        new SqlParameter("@CreateTime", SqlDbType.VarChar),
                                                        new SqlParameter("@Remark", SqlDbType.VarChar),
                                                        new SqlParameter("@UpdateUser", SqlDbType.VarChar),
                                                        new SqlParameter("@UpdateTime", SqlDbType.VarChar),
                                                        new SqlParameter("@IsChecked", SqlDbType.VarChar)
                                           };

                // Each index must match the parameter of the same name in the array above, for
                // example index 6 is @DataCount and takes md.DataCount.
                parameters[0].Value = md.TaskState;
                parameters[1].Value = md.TaskID;
                parameters[2].Value = md.TableName;
                parameters[3].Value = md.TableName2;
                parameters[4].Value = md.TableName3;
                parameters[5].Value = md.Creator;
                parameters[6].Value = md.DataCount;
                parameters[7].Value = md.Subscriber;
                parameters[8].Value = md.FailedCount;
                parameters[9].Value = md.FailedInfo;
                parameters[10].Value = md.Domain;
                parameters[11].Value = md.Site;
                parameters[12].Value = md.GUID;
                parameters[13].Value = md.UID;
                parameters[14].Value = md.CreateUser;
                parameters[15].Value = md.CreateTime;
                parameters[16].Value = md.Remark;
                parameters[17].Value = md.UpdateUser;
                parameters[18].Value = md.UpdateTime;
                parameters[19].Value = md.IsChecked;
                // ADO.NET does not send a parameter whose Value is null, and the statement would
                // then fail for a missing parameter; DBNull.Value sends an SQL NULL instead.
                foreach (SqlParameter p in parameters)
                {
                    if (p.Value == null)
                        p.Value = DBNull.Value;
                }


                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);

                return true;
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());

                // The failure is logged with the exception text and the current method, then
                // reported only as false.
                return false;
            }
        }
    }
}
