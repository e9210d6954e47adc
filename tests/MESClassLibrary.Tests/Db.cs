using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.DAL;

namespace MESClassLibrary.Tests
{
    /// <summary>Reads back what a job wrote, through the library's own SqlHelper.</summary>
    internal static class Db
    {
        public static DataTable Query(string sql, params SqlParameter[] ps)
        {
            // Runs on the library's own connection string, so the assertions read the same
            // database the code under test wrote to.
            return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, ps).Tables[0];
        }

        public static void Exec(string sql, params SqlParameter[] ps)
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, ps);
        }

        /// <summary>
        /// A fresh GUID string for each key, so reruns against a database that keeps old rows don't
        /// collide.
        /// </summary>
        public static string NewId() => Guid.NewGuid().ToString();

        /// <summary>A short unique tag that keeps one test's rows apart from another's.</summary>
        public static string Tag() => Guid.NewGuid().ToString("N").Substring(0, 8);
    }
}
