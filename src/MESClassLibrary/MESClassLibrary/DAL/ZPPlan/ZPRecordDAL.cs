/*
 * Reads and writes tb_ZPRecord rows, which carry a first barcode (OneBarCode), a plan ID, print
 * status, a printed barcode and a box number. Each method builds one parameterized SQL statement
 * and runs it through SqlHelper with the connection string from SqlHelper.GetConnSting. On any
 * exception it passes the exception text and the current method to LogErrBLL.AddInfo, then returns
 * false or null instead of throwing. The queries fit together as a flow: requests are inserted
 * with a plan ID, SearchPrint picks the oldest unprinted one, and UpdatePrintOK stamps it. Later,
 * GetCountByPartNo and UpdateBox work on printed rows that are good but not yet boxed, matched by
 * barcode prefix.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.ZPPlan
{
    public class ZPRecordDAL
    {
        /// <summary>
        /// 记录产出条码打印请求
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_ZPRecord md)
        {
            // Every exception is caught below, so a caller learns of failure only from the false
            // result.
            try
            {
                // Only OneBarCode and PlanID are given. IsOK, PrintType, PrintTime and the other
                // columns take whatever the table supplies, and SearchPrint later needs IsOK=1 and
                // an empty PrintTime to pick this row.
                string sql = "insert into tb_ZPRecord (OneBarCode,PlanID) values(@OneBarCode,@PlanID)";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@OneBarCode",SqlDbType.VarChar){Value=md.OneBarCode},
                    new SqlParameter("@PlanID",SqlDbType.VarChar){Value=md.PlanID}
                };
                // The affected-row count is ignored, so true means only that the statement ran
                // without an exception.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                // The full exception text, including the stack trace, goes to the error log. The
                // caller gets no exception object.
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 增加库存记录
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddZcInfo(tb_ZPRecord md)
        {
            try
            {
                // This writes a stock row with no PlanID. SearchPrint's PlanID LIKE test is never
                // true for a NULL PlanID, so it never picks these rows. SearchZcInfo,
                // GetCountByPartNo and UpdateBox find them by a BarCode prefix.
                string sql = @"insert into tb_ZPRecord (OneBarCode,IsOK,PrintType,BarCode)
                            values(@OneBarCode,@IsOK,@PrintType,@BarCode)";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@OneBarCode",SqlDbType.VarChar){Value=md.OneBarCode},
                    new SqlParameter("@IsOK",SqlDbType.Int){Value=md.IsOK},
                    new SqlParameter("@PrintType",SqlDbType.Int){Value=md.PrintType},
                    new SqlParameter("@BarCode",SqlDbType.VarChar){Value=md.BarCode}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 搜索产出条码打印记录
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string barCode)
        {
            try
            {
                // If the same OneBarCode was recorded more than once, for example through
                // AddBudaInfo, only the row with the latest CreateTime is returned. An unknown
                // code gives an empty table, while null means an error was logged.
                string sql = "select top 1 * from tb_ZPRecord where OneBarCode=@barCode order by CreateTime desc";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@barCode",SqlDbType.VarChar){Value=barCode}
                };
                // The single SELECT produces one result table, which is taken from the dataset.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查找打印记录
        /// </summary>
        public DataTable SearchInfobyOne(string barCode)
        {
            try
            {
                // The query and parameter are identical to SearchInfo and to the one-argument
                // SearchBarCode, so all three return the same row.
                string sql = "select top 1 * from tb_ZPRecord where OneBarCode=@barCode order by CreateTime desc";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@barCode",SqlDbType.VarChar){Value=barCode}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 得到库存条码
        /// </summary>
        /// <param name="batchNo"></param>
        /// <returns></returns>
        public DataTable SearchZcInfo(string batchNo)
        {
            try
            {
                // The prefix match returns the BarCode of the row with the highest id among codes
                // that start with batchNo. For example, batchNo "B01" becomes the pattern "B01%"
                // and matches "B010005" but not "XB01". A % or _ inside batchNo also acts as a
                // wildcard.
                string sql = "select top 1 BarCode from tb_ZPRecord where BarCode like @batchNo order by id desc";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@batchNo",SqlDbType.VarChar){Value=batchNo + "%"}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查找产出条码打印任务记录
        /// </summary>
        /// <param name="planID"></param>
        /// <returns></returns>
        public DataTable SearchPrint(string planID)
        {
            try
            {
                // No % is added to planID, so the LIKE acts as an equality test unless planID
                // itself contains wildcards. Ascending CreateTime yields the oldest pending
                // request. Rows that already have a PrintTime, or whose IsOK is not 1, are
                // skipped.
                string sql = @"select top 1 * from tb_ZPRecord where PlanID like @PlanID and (PrintTime is null or PrintTime ='') and IsOK =1  order by CreateTime";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@PlanID",SqlDbType.VarChar){Value=planID}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查找条码
        /// </summary>
        /// <param name="stockNo"></param>
        /// <param name="batch"></param>
        /// <returns></returns>
        public DataTable SearchBarCode(string stockNo, string batch)
        {
            try
            {
                // Characters 1 to 10 of OneBarCode1 are compared with stockNo and characters 11 to
                // 16 with batch. For example, OneBarCode1 "ABCDEFGHIJ123456X" matches stockNo
                // "ABCDEFGHIJ" with batch "123456". Only PrintType 0 rows are searched, and the
                // newest by CreateTime wins.
                string sql = @"select top 1 * from tb_ZPRecord where substring(OneBarCode1,1,10) like @stockNo and OneBarCode1 is not null and SUBSTRING(OneBarCode1,11,6) like @batch and PrintType=0 order by CreateTime desc";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@stockNo",SqlDbType.VarChar){Value=stockNo},
                    new SqlParameter("@batch",SqlDbType.VarChar){Value=batch},
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 更新打印状态
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdatePrintOK(ZPRecordModel md)
        {
            try
            {
                // The print columns of the one row with this ID are overwritten in a single
                // statement. Once PrintTime holds a value, SearchPrint no longer returns the row.
                string sql = "update tb_ZPRecord set IsOK=@IsOK,PrintType=@PrintType,PrintTime=@PrintTime,BarCode=@BarCode,OneBarCode1=@OneBarCode1 where ID=@ID";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@IsOK",SqlDbType.Int){Value=md.IsOK},
                    new SqlParameter("@PrintType",SqlDbType.Int){Value=md.PrintType},
                    new SqlParameter("@PrintTime",SqlDbType.DateTime){Value=md.PrintTime},
                    new SqlParameter("@BarCode",SqlDbType.VarChar){Value=md.BarCode},
                    new SqlParameter("@OneBarCode1",SqlDbType.VarChar){Value=md.OneBarCode1},
                    new SqlParameter("@ID",SqlDbType.VarChar){Value=md.ID}
                };
                // If no row has this ID, nothing changes and the result is still true.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 更新不良
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateBad(ZPRecordModel md)
        {
            try
            {
                // Only IsOK changes here. A value other than 1 takes the row out of SearchPrint,
                // GetCountByPartNo and UpdateBox.
                string sql = "update tb_ZPRecord set IsOK=@IsOK where ID=@ID";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@IsOK",SqlDbType.Int){Value=md.IsOK},
                    new SqlParameter("@ID",SqlDbType.VarChar){Value=md.ID}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查找条码
        /// </summary>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public DataTable SearchBarCode(string barCode)
        {
            try
            {
                // This overload sends the same query as SearchInfo and SearchInfobyOne.
                string sql = "select top 1 * from tb_ZPRecord where OneBarCode=@barCode order by CreateTime desc";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@barCode",SqlDbType.VarChar){Value=barCode}
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
                return dt;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 补打时将打印记录写入
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddBudaInfo(ZPRecordModel md)
        {
            try
            {
                // Unlike AddInfo, the caller supplies the ID and every print column. The reprint
                // row is therefore written already printed, so SearchPrint does not pick it up.
                string sql = "insert into tb_ZPRecord (ID,OneBarCode,PlanID,IsOK,PrintType,BarCode,OneBarCode1,PrintTime) values(@ID,@OneBarCode,@PlanID,@IsOK,@PrintType,@BarCode,@OneBarCode1,@PrintTime)";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@ID",SqlDbType.VarChar){Value=md.ID},
                    new SqlParameter("@OneBarCode",SqlDbType.VarChar){Value=md.OneBarCode},
                    new SqlParameter("@PlanID",SqlDbType.VarChar){Value=md.planID},
                    new SqlParameter("@IsOK",SqlDbType.Int){Value=md.IsOK},
                    new SqlParameter("@PrintType",SqlDbType.Int){Value=md.PrintType},
                    new SqlParameter("@BarCode",SqlDbType.VarChar){Value=md.BarCode},
                    new SqlParameter("@OneBarCode1",SqlDbType.VarChar){Value=md.OneBarCode1},
                    new SqlParameter("@PrintTime",SqlDbType.DateTime){Value=md.PrintTime}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 根据品号获取条码数量
        /// </summary>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public DataTable GetCountByPartNo(string partNo)
        {
            try
            {
                // This counts unboxed rows (BoxNo NULL or empty) whose BarCode starts with partNo
                // and which have PrintType 0 and IsOK 1. The result is a one-row table with a qty
                // column, and UpdateBox uses the same filter.
                string sql = @"select Count(*) as qty from tb_ZPRecord where  isnull(BoxNo,'') = '' and BarCode like @partNo and PrintType=0 and IsOK=1";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@partNo",SqlDbType.VarChar){Value=partNo + "%"}
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 更新箱号
        /// </summary>
        /// <param name="partNo"></param>
        public bool UpdateBox(string partNo, string boxNo)
        {
            try
            {
                // The box number is set on every matching unboxed row at once. Rows that already
                // have a BoxNo keep it.
                string sql = "update tb_ZPRecord set BoxNo=@boxNo where BarCode like @partNo  and PrintType=0 and IsOK=1 and (BoxNo is null or BoxNo='')";
                SqlParameter[] para = new SqlParameter[]
                {
                    new SqlParameter("@boxNo",SqlDbType.VarChar){Value=boxNo ?? ""},
                    new SqlParameter("@partNo",SqlDbType.VarChar){Value=partNo + "%"}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                return true;
            }
            catch (Exception err)
            {
                LogErrBLL.AddInfo(err.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
