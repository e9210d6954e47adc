/*
 * Runs SQL on one connection string. When a transaction it owns is open, calls go through that
 * transaction; otherwise SqlHelper opens a connection for each call. The call order is BeginTrans,
 * then the Exec_ methods, then Commit or Rollback, then EndTrans, and IsInTrans picks the path for
 * each Exec_ call. The constructor also overwrites the static m_conn and
 * SqlHelper.sqlCommandTimeOut, so every instance shares the values set by the most recent one.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL
{
    public class LocalDBService
    {
        public static string m_conn = string.Empty;
        private string m_localConn = string.Empty;
        private SqlTransaction m_trans = null;
        private SqlConnection m_connection = null;

        /// <summary>
        /// 事务标志
        /// </summary>
        private bool IsInTrans = false;
        public LocalDBService(string conn)
        {
            // This static setting applies to all SqlHelper callers, not only this instance.
            SqlHelper.sqlCommandTimeOut = 3000;
            m_conn = conn;
            m_localConn = conn;
        }

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTrans()
        {
            // Each BeginTrans opens a new connection, and that connection carries the transaction
            // until EndTrans.
            m_connection = new SqlConnection(m_localConn);
            m_connection.Open();
            m_trans = m_connection.BeginTransaction();
            IsInTrans = true;
        }

        /// <summary>
        /// 提交事务
        /// </summary>
        public void Commit()
        {
            // Outside a transaction, Commit and Rollback do nothing.
            if (IsInTrans)
            {
                m_trans.Commit();
            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public void Rollback()
        {
            if (IsInTrans)
            {
                m_trans.Rollback();
            }
        }

        /// <summary>
        /// 事务关闭
        /// </summary>
        public void EndTrans()
        {
            // Requires an earlier BeginTrans, because m_connection stays null until then. Clearing
            // the flag sends later Exec_ calls through the connection-string path.
            m_connection.Close();
            IsInTrans = false;
        }

        /// <summary>
        /// 记录查询
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <returns>结果集</returns>
        public DataSet Exec_DataSet(string sql)
        {
            DataSet ds;
            if (IsInTrans)
            {
                ds = SqlHelper.ExecuteDataset(m_trans, CommandType.Text, sql);
            }
            else
            {
                ds = SqlHelper.ExecuteDataset(m_localConn, CommandType.Text, sql);
            }
            return ds;
        }

        /// <summary>
        /// 返回首行首列
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <returns>Object</returns>
        public Object Exec_Object(string sql)
        {
            Object obj;
            if (IsInTrans)
            {
                obj = SqlHelper.ExecuteScalar(m_trans, CommandType.Text, sql);
            }
            else
            {
                obj = SqlHelper.ExecuteScalar(m_localConn, CommandType.Text, sql);
            }
            return obj;
        }

        /// <summary>
        /// 执行增，删，改操作
        /// </summary>
        /// <param name="sql">SQL</param>
        /// <returns>布尔</returns>
        public bool Exec_NonQuery(string sql)
        {
            int affectedRows;
            if (IsInTrans)
            {
                affectedRows = SqlHelper.ExecuteNonQuery(m_trans, CommandType.Text, sql);
            }
            else
            {
                affectedRows = SqlHelper.ExecuteNonQuery(m_localConn, CommandType.Text, sql);
            }
            // Zero affected rows gives false, for example an update that matches nothing.
            return affectedRows > 0;
        }
    }
}
