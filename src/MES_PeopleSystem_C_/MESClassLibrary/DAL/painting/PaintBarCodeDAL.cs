/*
 * Manages paint barcode rows in the t_PaintBarCode table of the database named by
 * SystemParameter.M_IMES_Database. Two searches filter by work class and production date, and the
 * second also by product ID. AddInfo inserts a new barcode row without a print time, and
 * UpdatePrintTime later stamps PrintTime on the row with the same ID, so a print time can only be
 * set after the row exists. Each method sends a parameterized statement through SqlHelper on the
 * connection from SqlHelper.GetConnSting. Errors are logged through LogErrBLL and become null for
 * searches or false for writes.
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


namespace MESClassLibrary.DAL.painting
{
    #region 类注释

    /*--------------------------------------------------------------\

       类名称：PaintBarCodeDAL

       类描述：数据访问类(主要对数据实现连接数据库操作和返回相关数据集或执行结果)

       版本： 1.0.0.0

\-------------------------------------------------------------*/
    #endregion
    public class PaintBarCodeDAL
    {
        #region 类注释

        /*--------------------------------------------------------------\

             方法名称：PaintBarCodeDAL

             方法描述：数据访问类(构造函数)

             版本： 1.0.0.0

             返回值说明： 无

        \-------------------------------------------------------------*/
        #endregion
        static PaintBarCodeDAL() { }
        /// <summary>
        /// Built once when the type initializes; all four methods read it at call time.
        /// </summary>
        public static string TableName = SystemParameter.M_IMES_Database + ".dbo.t_PaintBarCode";


        #region 类注释

        /*--------------------------------------------------------------\

        方法名称：SearchInfoAll

        方法描述：根据班次、生产日期搜索数据

        版本： 1.0.0.0

        返回值说明： DataTable

        \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 喷涂条码的搜索方法
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SearchInfoAll(string banci, string productdate)
        {
            // Both filters use LIKE, so the caller chooses between exact and pattern matching. A
            // value with no wildcard behaves like equality, while % in banci matches every work
            // class.
            try
            {
                // When productdate is a date column, style 111 of CONVERT renders it as
                // yyyy/mm/dd, so the argument must use that form with slashes. A pattern such as
                // yyyy/mm/% (with digits filled in) selects a whole month. Because the column is
                // wrapped in CONVERT, every row is converted before it is compared.
                string sql = @"select * from " + TableName + " where workClass like @workClass and CONVERT(varchar(100), productdate, 111) like @productdate";

                //参数定义
                SqlParameter[] paras = new SqlParameter[] 
                {
                    //定义参数
                    new SqlParameter("@workClass", SqlDbType.VarChar),
                    new SqlParameter("@productdate", SqlDbType.VarChar)
                    
                };
                //赋值
                paras[0].Value = banci;
                paras[1].Value = productdate;

                //执行查询操作
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, paras).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                // Null here means the query failed; no matching rows give an empty table instead.
                return null;
            }
        }


        #region 类注释

        /*--------------------------------------------------------------\

        方法名称：SearchBarCode

        方法描述：根据班次、生产日期、产品ID查询所有信息

        版本： 1.0.0.0

        返回值说明： DataTable

        \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// MES_条码的搜索方法
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable SearchBarCode(string banci, string productdate, string productID)
        {
            try
            {
                // Same filters as SearchInfoAll plus a ProductID match. ProductID uses = rather
                // than LIKE, so a % in productID is taken literally.
                string sql = @"select * from " + TableName + " where workClass like @workClass and CONVERT(varchar(100), productdate, 111) like @productdate and ProductID=@ProductID";



                //参数定义
                SqlParameter[] paras = new SqlParameter[] 
                {
                    //定义参数
                    new SqlParameter("@workClass", SqlDbType.VarChar),
                    new SqlParameter("@productdate", SqlDbType.VarChar),
                    new SqlParameter("@ProductID", SqlDbType.VarChar)
                    
                };
                //赋值
                paras[0].Value = banci;
                paras[1].Value = productdate;
                paras[2].Value = productID;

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

       方法名称：AddInfo

       方法描述：插入一条记录

       版本： 1.0.0.0

       返回值说明： true：成功， false：失败

       \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 喷涂条码的插入方法
        /// </summary>
        /// <param name="md">PaintBarCodeModel模型</param>
        /// <returns></returns>
        public bool AddInfo(PaintBarCodeModel md)
        {
            // A null md throws on the first property read and ends in the catch with false.
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                #region sql语句拼写
                // The eleven columns match the eleven-element parameter array below. PrintTime is
                // not written here; only UpdatePrintTime sets it.
                sql = "Insert into " + TableName;
                sql += " (ID,";
                sql += "StationID,";
                sql += "ProductID,";
                sql += "OneBarCode,";
                sql += "BarCode,";
                sql += "StockNo,";
                sql += "ColorDes,";
                sql += "workClass,";
                sql += "Side,";
                sql += "CreateTime,";
                sql += "productDate)";
                sql += "Values";
                sql += "(@ID,";
                sql += "@StationID,";
                sql += "@ProductID,";
                sql += "@OneBarCode,";
                sql += "@BarCode,";
                sql += "@StockNo,";
                sql += "@ColorDes,";
                sql += "@workClass,";
                sql += "@Side,";
                // CreateTime is bound as DateTime from the model, so it records the caller's value
                // rather than the database clock.
                sql += "@CreateTime,";
                // Unlike CreateTime, productDate is bound as VarChar from md.ProductDate, so its
                // format is whatever text the caller built.
                sql += "@productDate)";
                #endregion
                //参数定义
                paras = new SqlParameter[11];
                //定义参数
                paras[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                //赋值
                paras[0].Value = md.ID;
                //定义参数
                paras[1] = new SqlParameter("@StationID", SqlDbType.VarChar);
                //赋值
                paras[1].Value = md.StationID;
                //定义参数
                paras[2] = new SqlParameter("@ProductID", SqlDbType.VarChar);
                //赋值
                paras[2].Value = md.ProductID;
                //定义参数
                paras[3] = new SqlParameter("@OneBarCode", SqlDbType.VarChar);
                //赋值
                paras[3].Value = md.OneBarCode;
                //定义参数
                paras[4] = new SqlParameter("@BarCode", SqlDbType.VarChar);
                //赋值
                paras[4].Value = md.BarCode;
                //定义参数
                paras[5] = new SqlParameter("@StockNo", SqlDbType.VarChar);
                //赋值
                paras[5].Value = md.StockNo;
                //定义参数
                paras[6] = new SqlParameter("@ColorDes", SqlDbType.VarChar);
                //赋值
                paras[6].Value = md.ColorDes;
                //定义参数
                paras[7] = new SqlParameter("@workClass", SqlDbType.VarChar);
                //赋值
                paras[7].Value = md.workClass;
                //定义参数
                paras[8] = new SqlParameter("@Side", SqlDbType.VarChar);
                //赋值
                paras[8].Value = md.Side;
                //定义参数
                paras[9] = new SqlParameter("@CreateTime", SqlDbType.DateTime);
                //赋值
                paras[9].Value = md.CreateTime;
                //定义参数
                paras[10] = new SqlParameter("@productDate", SqlDbType.VarChar);
                //赋值
                paras[10].Value = md.ProductDate;

                //执行查询操作
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);

                // The affected-row count is not read, so true means only that no exception
                // occurred. A null model property leaves its parameter Value null, which ADO.NET
                // reports as not supplied, so the insert fails and false is returned.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }


        #region 类注释

        /*--------------------------------------------------------------\

       方法名称：UpdatePrintTime

       方法描述：更新打印日期和时间

       版本： 1.0.0.0

       返回值说明： true：成功， false：失败

       \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 喷涂条码打印时间的更新方法
        /// </summary>
        /// <param name="md">PaintBarCodeModel模型</param>
        /// <returns></returns>
        public bool UpdatePrintTime(PaintBarCodeModel md)
        {
            // Only md.ID and md.PrintTime are read; other fields of the model are ignored.
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                #region sql语句拼写
                sql = "Update " + TableName + " set ";
                sql += "PrintTime=@PrintTime ";
                // ID is the only key, so only rows with that ID are stamped, and an ID that
                // AddInfo has not yet inserted changes nothing. Parameters match by name, so the
                // array below can list ID before PrintTime.
                sql += "Where ID=@ID";
                #endregion
                //参数定义
                paras = new SqlParameter[2];
                //定义参数
                paras[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                //赋值
                paras[0].Value = md.ID;
                //定义参数
                paras[1] = new SqlParameter("@PrintTime", SqlDbType.DateTime);
                //赋值
                paras[1].Value = md.PrintTime;
                //执行查询操作
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);

                // Also returned when no row had the ID, because the affected-row count is not
                // checked.
                return true;
            }
            catch (Exception ex)
            {
                // The exception text and this method are logged, and the caller only sees false.
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
