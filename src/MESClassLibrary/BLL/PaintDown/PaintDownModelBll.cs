/*
 * Queries and writes the grating tables with parameterized SQL through SqlHelper.
 * tb_Mistake_Gratings is read in full, by PartNo1, or by a PartNo1 and PartNo2 pair.
 * tb_Record_Gratings is read by either barcode, by the newest Flag 0 row for a ZcCode pattern, or
 * by the newest row for a BarCode1, and AddRecord inserts new rows into it. Every query takes the
 * connection string from SqlHelper.GetConnSting on each call and returns the first result table,
 * or null after the exception is logged.
 */
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using MESClassLibrary.DAL;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;
namespace MESClassLibrary.BLL.MistakeGratings
{
    public class GratingsBll
    {
        BasicBLL<tb_Record_Gratings> db = new BasicBLL<tb_Record_Gratings>();

        BasicBLL<tb_Mistake_Gratings> db1 = new BasicBLL<tb_Mistake_Gratings>();
        #region 查询所有数据
        public DataTable SearchAll()
        {
            // Stays null when the query throws, so a null return means failure while an empty
            // table means no rows.
            DataTable dt = null;
            try
            {
                string sql = string.Format(@"select * from tb_Mistake_Gratings");
                // Tables[0] takes the first result set of the dataset, the only one this single
                // SELECT produces.
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

        #region 根据部件号查询数据
        /// <summary>
        /// 根据部件号查询数据
        /// <param name="partNo1">部件号</param>
        /// </summary>
        public DataTable SearchAllByPartNo1(string partNo1)
        {
            DataTable dt = null;
            try
            {
                string sql = @"select * from tb_Mistake_Gratings where PartNo1=@PartNo1";
                // partNo1 ?? "" keeps the parameter value non-null, because ADO.NET reports a
                // parameter whose Value is null as not supplied; a null partNo1 therefore searches
                // for an empty PartNo1 instead.
                SqlParameter[] sqlParameter = new SqlParameter[]{
                    new SqlParameter("@PartNo1", partNo1 ?? "")
                };
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

        #region 根据条码二查询数据
        public DataTable SearchInfoByBarCode2(string barCode2)
        {
            DataTable dt = null;
            try
            {
                string sql = @"select * from tb_Record_Gratings where BarCode2=@BarCode2";
                // Same null-to-empty handling as SearchAllByPartNo1.
                SqlParameter[] sqlParameter = new SqlParameter[]{
                    new SqlParameter("@BarCode2", barCode2 ?? "")
                };
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

        #region 根据条码一查询数据
        public DataTable SearchInfoByBarCode1(string barCode1)
        {
            DataTable dt = null;
            try
            {
                string sql = @"select * from tb_Record_Gratings where BarCode1=@BarCode1";
                SqlParameter[] sqlParameter = new SqlParameter[]{
                    new SqlParameter("@BarCode1", barCode1 ?? "")
                };
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

        #region 根据两个部件号关联查询信息
        /// <summary>
        /// 查询数据
        /// <param name="partNo1">部件号1</param>
        /// <param name="partNo2">部件号2</param>
        /// </summary>
        public DataTable SearchMath(string partNo1, string partNo2)
        {
            DataTable dt = null;
            try
            {
                string sql = @"select * from tb_Mistake_Gratings where PartNo1=@PartNo1 and PartNo2=@PartNo2";
                // Both part numbers must match in the same row, so a pair stored with PartNo1 and
                // PartNo2 swapped is not found.
                SqlParameter[] sqlParameter = new SqlParameter[]{
                    new SqlParameter("@PartNo1", partNo1 ?? ""),
                    new SqlParameter("@PartNo2", partNo2 ?? "")
                };
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

        #region 插入数据
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="md">过站记录</param> 
        public bool AddRecord(tb_Record_Gratings md)
        {
            try
            {

                string sql = string.Format("insert into tb_Record_Gratings (BarCode1,BarCode2,ZcCode,CreateTime,Flag) values(@BarCode1,@BarCode2,@ZcCode,@CreateTime,@Flag)");
                SqlParameter[] sqlParameter = null;
                // Parameters are filled by position below, so the order here must stay BarCode1,
                // BarCode2, ZcCode, CreateTime, Flag to match the Value assignments.
                sqlParameter = new SqlParameter[]{
                    new SqlParameter("@BarCode1", SqlDbType.VarChar),
                    new SqlParameter("@BarCode2", SqlDbType.VarChar),
                    new SqlParameter("@ZcCode", SqlDbType.VarChar),
                      new SqlParameter("@CreateTime", SqlDbType.DateTime),
                      new SqlParameter("@Flag", SqlDbType.Int),

                };

                sqlParameter[0].Value = md.BarCode1;
                sqlParameter[1].Value = md.BarCode2;
                sqlParameter[2].Value = md.ZcCode;
                sqlParameter[3].Value = md.CreateTime;
                sqlParameter[4].Value = md.Flag;
                // The affected row count is not checked; true means only that no exception was
                // thrown.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // false after a logged exception, for example a failed connection.
                return false;
            }
        }
        #endregion

        #region 根据站次代码查询最后一条合格记录
        /// <summary>
        /// 查询数据
        /// <param name="zcCode">站次代码</param>
        /// </summary>
        public DataTable SearchInfoLast(string zcCode)
        {
            DataTable dt = null;
            try
            {
                // Keeps rows with Flag 0 whose ZcCode contains zcCode anywhere, sorts by newest ID
                // and takes one: zcCode "A1" becomes the pattern "%A1%", which also matches
                // "XA12".
                string sql = @"select top 1 *  from tb_Record_Gratings where ZcCode like @ZcCode
                                and Flag=0 order by ID desc";
                // zcCode has no ?? "" guard: null gives "%%", which matches every non-null ZcCode,
                // and any % or _ inside zcCode acts as a LIKE wildcard.
                SqlParameter[] sqlParameter = new SqlParameter[]{
                    new SqlParameter("@ZcCode", "%" + zcCode + "%")
                };
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

        #region 根据条码一查询最后一条记录
        /// <summary>
        /// 查询数据
        /// <param name="barCode1">条码一</param>
        /// </summary>
        public DataTable SearchInfoLastByCode1(string barCode1)
        {
            DataTable dt = null;
            try
            {
                // Newest row for this BarCode1 by ID whatever its Flag, unlike SearchInfoLast,
                // which keeps only Flag 0.
                string sql = @"select top 1 *  from tb_Record_Gratings where BarCode1 = @BarCode1 order by ID desc";
                SqlParameter[] sqlParameter = new SqlParameter[]{
                    new SqlParameter("@BarCode1", barCode1 ?? "")
                };
                dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sqlParameter).Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
            }
            return dt;
        }
        #endregion

    }
}
