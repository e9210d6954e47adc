/*
 * Reads and writes box records in the T_BOX table of the database named by
 * SystemParameter.M_IMES_Database: AddInfo inserts one box row, SearchByNo fetches boxes by part
 * and batch, and UpdateInfo raises the box count for a part. Each method builds a parameterized
 * SQL string against the shared TableName and runs it through SqlHelper on the connection string
 * from SqlHelper.GetConnSting. Any exception is logged through LogErrBLL and turned into a false
 * or null result, so callers must check the return value instead of catching.
 */
#region 通用的命名空间引入

using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.DataBase;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using System.Reflection;

#endregion


namespace MESClassLibrary.DAL.Mistake247
{
    #region 类注释

    /*--------------------------------------------------------------\

       类名称：BoxDAL

       类描述：数据访问类(主要对数据实现连接数据库操作和返回相关数据集或执行结果)

       版本： 1.0.0.0

\-------------------------------------------------------------*/
    #endregion
    public class BoxDAL
    {
        #region 类注释

        /*--------------------------------------------------------------\

             方法名称：BoxDAL

             方法描述：数据访问类(构造函数)

             版本： 1.0.0.0

             返回值说明： 无

        \-------------------------------------------------------------*/
        #endregion
        static BoxDAL() { }
        /// <summary>
        /// Three-part name built once when the type is first used. It is a public writable static
        /// that every method reads at call time, so reassigning it redirects all later statements
        /// of this class.
        /// </summary>
        public static string TableName = SystemParameter.M_IMES_Database + ".dbo.T_BOX";

        #region 类注释

        /*--------------------------------------------------------------\

       方法名称：AddInfo

       方法描述：插入一条记录

       版本：1.0.0.0

       返回值说明： bool

       \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 箱子信息的插入方法
        /// </summary>
        /// <param name="md">BoxModel模型</param>
        /// <returns></returns>
        public bool AddInfo(BoxModel md)
        {
            // A null md throws on the first property read and, like a database error, ends in the
            // catch below, so the caller only sees false.
            try
            {
                string sql = "";
                // Each property of md is bound as it is. A property left null gives a parameter
                // whose Value is null, which ADO.NET reports as not supplied, so the insert fails
                // and false is returned.
                SqlParameter[] paras = null;

                #region sql语句拼写
                // The column list and the VALUES list must stay in the same order. The seven
                // @names are matched by name to the parameters built below, so adding a column
                // means changing both lists and the array size.
                sql = "Insert into " + TableName;
                sql += " (ID,";
                sql += "BoxNo,";
                sql += "PartNo,";
                sql += "PartName,";
                sql += "BatchNo,";
                sql += "BoxCount,";
                sql += "Des)";
                // No spaces are needed around Values, because the closing and opening parentheses
                // already separate the tokens, giving ...Des)Values(@ID,...
                sql += "Values";
                sql += "(@ID,";
                sql += "@BoxNo,";
                sql += "@PartNo,";
                sql += "@PartName,";
                sql += "@BatchNo,";
                sql += "@BoxCount,";
                sql += "@Des)";
                #endregion
                //参数定义
                paras = new SqlParameter[7];
                //定义参数
                paras[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                //赋值
                paras[0].Value = md.ID;
                //定义参数
                paras[1] = new SqlParameter("@BoxNo", SqlDbType.VarChar);
                //赋值
                paras[1].Value = md.BoxNo;
                //定义参数
                paras[2] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                //赋值
                paras[2].Value = md.PartNo;
                //定义参数
                paras[3] = new SqlParameter("@PartName", SqlDbType.VarChar);
                //赋值
                paras[3].Value = md.PartName;
                //定义参数
                paras[4] = new SqlParameter("@BatchNo", SqlDbType.VarChar);
                //赋值
                paras[4].Value = md.BatchNo;
                //定义参数
                paras[5] = new SqlParameter("@BoxCount", SqlDbType.Int);
                //赋值
                paras[5].Value = md.BoxCount;
                //定义参数
                paras[6] = new SqlParameter("@Des", SqlDbType.VarChar);
                //赋值
                paras[6].Value = md.Des;
                //执行查询操作
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);

                // The row count from ExecuteNonQuery is not read, so reaching this line only means
                // that no exception was thrown.
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text and the calling method are recorded, so the failure can
                // still be traced after the boolean result has hidden it.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        #region 类注释

        /*--------------------------------------------------------------\

       方法名称：SearchByNo

       方法描述：根据零件编号和批次号查询箱子信息

       版本：1.0.0.0

       返回值说明： DataTable

       \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 根据零件编号和批次号查询箱子信息
        /// </summary>
        /// <param name="PartNo">零件编号</param>
        /// <param name="BatchNo">批次号</param>
        /// <returns>DataTable</returns>
        public DataTable SearchByNo(string PartNo, string BatchNo)
        {
            // Both values must match exactly. A null argument fails at execution and gives null
            // rather than an empty table, so callers must tell null (query failed) apart from zero
            // rows (no such box).
            try
            {
                // select * returns every T_BOX column, so the DataTable's columns follow the table
                // schema. Tables[0] is the single result set of this one select.
                string sql = @"select * from " + TableName + " where PartNo=@PartNo and BatchNo=@BatchNo";
                //参数定义
                SqlParameter[] paras = new SqlParameter[] 
                {
                    //定义参数
                    new SqlParameter("@PartNo", SqlDbType.VarChar),
                    new SqlParameter("@BatchNo", SqlDbType.VarChar)
                };
                //赋值
                paras[0].Value = PartNo;
                paras[1].Value = BatchNo;
                //执行查询操作
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, paras).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        #region 类注释

        /*--------------------------------------------------------------\

       方法名称：UpdateInfo

       方法描述：根据零件编号更新箱子信息

       版本：1.0.0.0

       返回值说明： bool

       \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 箱子信息的更新方法
        /// </summary>
        /// <param name="md">BoxModel模型</param>
        /// <returns></returns>
        public bool UpdateInfo(BoxModel md)
        {
            // Only md.PartNo is read; every other field of the model is ignored.
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                #region sql语句拼写
                // Adds one to BoxCount on every row with this part number, across all batches and
                // box numbers. For example, two rows of the part holding 5 and 9 become 6 and 10.
                // The increment is done inside the database, so concurrent calls each add one
                // without reading the old value first.
                sql = "Update " + TableName + " set BoxCount=BoxCount+1 where PartNo=@PartNo";
                #endregion
                //参数定义
                paras = new SqlParameter[1];
                //定义参数
                paras[0] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                //赋值
                paras[0].Value = md.PartNo;
                //执行查询操作
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);

                // Also returned when no row has the part number, because the affected-row count is
                // not checked.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
