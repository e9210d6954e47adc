/*
 * Builds a parameterized INSERT that writes one part record from a PartMstrModel into the part
 * master table, and runs it through SqlHelper on the connection string SqlHelper supplies. Every
 * column is bound as VarChar, AddDate included, so the model's values reach SQL Server as text and
 * the server converts them to the column types. Exceptions never reach the caller: each one is
 * passed to LogErrBLL with the current method and becomes a false result.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.ExchangeCenter
{
    public class PartMstrDAL
    {
        /// <summary>
        /// This is a static, writable field, so it is shared by all instances; assigning it changes
        /// the target table of every later AddInfo call.
        /// </summary>
        public static string TableName = "t_mes08_part_mstr";

        /// <summary>
        /// 添加一条信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(PartMstrModel md)
        {
            // Building the statement and executing it both sit inside the try, so a bad model
            // value and a failed connection both end in the catch below.
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;
                sql = "INSERT INTO  "+TableName+
                      "( "+
                      "GUID"+
                      ",PartCode" +
                      ",Desc1"+
                      ",Desc2"+
                      ",Um"+
                      ",ProdLine"+
                      ",AddDate"+
                      ",PartType" +
                      ",Status" +
                      ",Qgrade" +
                      ",InventoryCode" +
                      ",UID" +
                      ",Remark" +
                      ",TaskID" +
                      ",Domain" +
                      ",Site" +
                      ") " +
                      "VALUES " +
                      "(" +
                      "@GUID" +
                      ",@PartCode" +
                      ",@Desc1" +
                      ",@Desc2" +
                      ",@Um" +
                      ",@ProdLine" +
                      ",@AddDate" +
                      ",@PartType" +
                      ",@Status" +
                      ",@Qgrade" +
                      ",@InventoryCode" +
                      ",@UID" +
                      ",@Remark" +
                      ",@TaskID" +
                      ",@Domain" +
                      ",@Site" +
                      ")";
                // SQL Server matches parameters to the statement by name, but their values are
                // filled in by array position below. A column added here must therefore appear at
                // the same index in the value assignments, and in both lists of the INSERT text.
                parameters = new SqlParameter[]{ 
					    new SqlParameter("@GUID", SqlDbType.VarChar),
						new SqlParameter("@PartCode", SqlDbType.VarChar),
                        new SqlParameter("@Desc1", SqlDbType.VarChar),
                        new SqlParameter("@Desc2", SqlDbType.VarChar),
                        new SqlParameter("@Um", SqlDbType.VarChar),
                        new SqlParameter("@ProdLine", SqlDbType.VarChar),
                        new SqlParameter("@AddDate", SqlDbType.VarChar),
                        new SqlParameter("@PartType", SqlDbType.VarChar),
                        new SqlParameter("@Status", SqlDbType.VarChar),   
					    new SqlParameter("@Qgrade", SqlDbType.VarChar),
						new SqlParameter("@InventoryCode", SqlDbType.VarChar),
                        new SqlParameter("@UID", SqlDbType.VarChar),
                        new SqlParameter("@Remark", SqlDbType.VarChar),
                        new SqlParameter("@TaskID", SqlDbType.VarChar),
                        new SqlParameter("@Domain", SqlDbType.VarChar),
                        new SqlParameter("@Site", SqlDbType.VarChar)
                        };
                // Index 0 is @GUID and index 15 is @Site; each index mirrors the order of the
                // array above.
                parameters[0].Value = md.GUID;
                parameters[1].Value = md.PartCode;
                parameters[2].Value =md.Desc1;
                parameters[3].Value = md.Desc2;
                parameters[4].Value = md.Um;
                parameters[5].Value = md.ProdLine;
                parameters[6].Value = md.AddDate;
                parameters[7].Value = md.PartType;
                parameters[8].Value = md.Status;
                parameters[9].Value = md.Qgrade;
                parameters[10].Value = md.InventoryCode;
                parameters[11].Value = md.UID;
                parameters[12].Value = md.Remark;
                parameters[13].Value = md.TaskID;
                parameters[14].Value = md.Domain;
                parameters[15].Value = md.Site;

                // The affected-row count is not examined, so reaching the next line only means the
                // statement ran without an exception.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                // ex.ToString() carries the stack trace and any inner exceptions into the log; the
                // caller sees only false.
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }


    }
}
