/*
 * Wraps ADO.NET calls to SQL Server. Connection strings are read by name from the host program's
 * configuration file. Every command is built by PrepareCommand with the shared timeout. Methods
 * that take a connection string open and dispose their own connection, while transaction overloads
 * run on the caller's open transaction. InsertBatch builds one INSERT from a DataTable's columns
 * and runs it once per row inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// SQL Server 数据访问帮助类（连接字符串取自调用程序的配置文件）
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 命令超时（秒）
        /// </summary>
        public static int sqlCommandTimeOut = 30;

        /// <summary>MES 数据库（connectionStrings: SqlConnString）</summary>
        public static string GetConnSting()
        {
            // Indexing a name that is not in the config returns null, so a missing SqlConnString
            // entry fails here with NullReferenceException.
            return ConfigurationManager.ConnectionStrings["SqlConnString"].ConnectionString;
        }

        /// <summary>生产数据库（connectionStrings: SqlConnString1）</summary>
        public static string GetConnSting1()
        {
            return ConfigurationManager.ConnectionStrings["SqlConnString1"].ConnectionString;
        }

        /// <summary>外部数据库（connectionStrings: SqlConnString2）</summary>
        public static string GetConnSting2()
        {
            return ConfigurationManager.ConnectionStrings["SqlConnString2"].ConnectionString;
        }

        /// <summary>基础数据库（connectionStrings: SqlConnection）</summary>
        public static string GetConnection()
        {
            return ConfigurationManager.ConnectionStrings["SqlConnection"].ConnectionString;
        }

        private static SqlCommand PrepareCommand(SqlConnection conn, SqlTransaction trans, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // Every command takes the shared sqlCommandTimeOut, so changing that static field
            // affects all later calls.
            SqlCommand cmd = new SqlCommand(commandText, conn, trans) { CommandType = commandType, CommandTimeout = sqlCommandTimeOut };
            if (commandParameters != null)
            {
                // Null entries in the parameter array are skipped, so callers can pass null for a
                // parameter they leave out.
                foreach (SqlParameter p in commandParameters.Where(p => p != null))
                {
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        private static DataSet Fill(SqlCommand cmd)
        {
            DataSet ds = new DataSet();
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                da.Fill(ds);
            }
            // Parameters are cleared after the fill because one SqlParameter cannot be in two
            // commands' collections at once; clearing lets callers reuse the same parameter
            // objects.
            cmd.Parameters.Clear();
            return ds;
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
        {
            // The null is cast to SqlParameter[] so the call picks the four-argument overload
            // instead of calling this one again.
            return ExecuteDataset(connectionString, commandType, commandText, (SqlParameter[])null);
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // Fill reads every result set into memory before the using block disposes the
                // connection, so the returned DataSet stays usable.
                return Fill(PrepareCommand(conn, null, commandType, commandText, commandParameters));
            }
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // Transaction overloads run on the transaction's own connection and leave opening,
            // committing and closing to the caller.
            return Fill(PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters));
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(connectionString, commandType, commandText, (SqlParameter[])null);
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = PrepareCommand(conn, null, commandType, commandText, commandParameters);
                // The result is the number of rows affected, or -1 for statements that report no
                // count.
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlCommand cmd = PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // Returns the first column of the first row: null when there are no rows, and
                // DBNull.Value when that cell is NULL.
                return PrepareCommand(conn, null, commandType, commandText, commandParameters).ExecuteScalar();
            }
        }

        public static object ExecuteScalar(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return PrepareCommand(transaction.Connection, transaction, commandType, commandText, commandParameters).ExecuteScalar();
        }

        /// <summary>
        /// 返回 SqlDataReader，关闭读取器时连接一并关闭
        /// </summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // The connection is not in a using block because the reader outlives this method.
            // CommandBehavior.CloseConnection closes the connection when the caller disposes the
            // reader.
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                return PrepareCommand(conn, null, commandType, commandText, commandParameters).ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // The connection is closed here only when opening or executing fails, because no
                // reader exists then to close it.
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// 将 DataTable 的行批量写入 TableName 指定的表（一个事务）
        /// </summary>
        public static void InsertBatch(string connectionString, DataTable dt)
        {
            string[] cols = dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
            // Column names become both the INSERT column list and the parameter names, and
            // dt.TableName is the target table. For example, columns ID and Name with TableName
            // LogSys give INSERT INTO LogSys (ID,Name) VALUES (@ID,@Name).
            string sql = "INSERT INTO " + dt.TableName + " (" + string.Join(",", cols) + ") VALUES (" + string.Join(",", cols.Select(c => "@" + c)) + ")";
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // All rows run in one transaction. If any insert throws, Commit is never reached
                // and disposing the transaction rolls back every row written so far.
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // Each row gets fresh parameters from its own cells, and a DBNull cell is
                        // passed through as NULL.
                        ExecuteNonQuery(trans, CommandType.Text, sql, cols.Select(c => new SqlParameter("@" + c, row[c])).ToArray());
                    }
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// 实体的每个属性转为参数 @属性名
        /// </summary>
        public static List<SqlParameter> ModelToParameterList(object model)
        {
            // Every public property becomes a parameter named @ plus the property name. Null
            // values are sent as DBNull.Value because SqlClient treats a parameter whose Value is
            // null as not supplied.
            return model.GetType().GetProperties().Select(p => new SqlParameter("@" + p.Name, p.GetValue(model, null) ?? DBNull.Value)).ToList();
        }
    }
}
