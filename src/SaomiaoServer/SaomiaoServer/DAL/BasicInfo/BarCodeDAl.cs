/*
 * Reads and writes package barcode rows in Md_BarCode and in several related tables and views,
 * mostly through SqlHelper with parameterized statements. Queries return a DataTable; on any
 * exception they log it to LogErrBLL and return null, so an empty table means no match and null
 * means failure. Write methods signal failure by returning false in the same way.
 * SearchInfoByStock first asks the database for its current time through GetDateTime and picks its
 * filter by the hour. AddInfoNew breaks the pattern: it builds literal SQL for a caller-supplied
 * table, runs it on a LocalDBService and lets errors propagate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.BasicInfo
{
    /// <summary>
    /// 包装二维码表
    /// </summary>
    public class BarCodeDAl
    {
        /// <summary>
        /// 包装二维码表
        /// </summary>
       public static string TableName = "Md_BarCode";
        #region 查询方法
        /// <summary>
        /// 根据库存位置查询信息
        /// </summary>
        /// <param name="StockNo">库存位置</param>
        /// <returns>数据表</returns>
        public DataTable SearchInfoByStock(string StockNo)
        {

            string mySql = "";
            try
            {
                // Uses the database server's clock rather than the local one. GetDateTime handles
                // its own failures by returning local time, so this call does not throw for a
                // failed query.
                DateTime dt = this.GetDateTime();
                // Hours 8 through 23 inclusive take the plain filter. So 23:30 (hour 23) uses it,
                // while 07:59 (hour 7) falls to the stricter query below.
                if(dt.Hour>=8 && dt.Hour<=23)
                {
                    // Only rows that have a StationID and no transationfalg value qualify. A
                    // StationID cleared to an empty string by UpdateInfo is not null and still
                    // passes.
                    mySql = "select * from " + TableName + " where StockNo=@StockNo and StationID is Not null and transationfalg is null"; 
                }
                else { 
                     // Outside those hours, a row must also have a OneBarCode beginning with one
                     // of two fixed seven-character prefixes. It must then meet either the pwzt
                     // value paired with that prefix ('1' or '2') or the elapsed-time test on
                     // connecttime.
                     mySql = "select * from " + TableName + @" where StockNo=@StockNo and StationID is Not null  and transationfalg is null  and(  
                   (pwzt='1'  and substring(OneBarCode,1,7)='2015231' )   or  ( pwzt='2' and substring(OneBarCode,1,7)='2015233')   or  (GETDATE()-connecttime>='8' and substring(OneBarCode,1,7)='2015231')  or (GETDATE()-connecttime>='8' and substring(OneBarCode,1,7)='2015233')
                   )";
                }
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@StockNo",SqlDbType.VarChar)
                    };

                parameters[0].Value = StockNo;

                DataTable dt1 = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt1;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 添加
        /// <summary>
        ///  添加信息
        /// </summary>
        public bool AddInfo(MESClassLibrary.Model.BarCodeModel md)
        {
            // Inserts one row with nine columns taken directly from the model.
            try
            {
                string mySql = "";
                SqlParameter[] parameters = null;
                mySql = "insert into  " + TableName + "(";
                mySql += "ID,";
                mySql += "StationID,";
                mySql += "OneBarCode,";
                mySql += "BarCode,";
                mySql += "StockNo,";
                mySql += "PrintType,";
                mySql += "Import,";
                mySql += "StationID2,";
                mySql += "PlanID";
                mySql += ")";
                mySql += "values(";
                mySql += "@ID,";
                mySql += "@StationID,";
                mySql += "@OneBarCode,";
                mySql += "@BarCode,";
                mySql += "@StockNo,";
                mySql += "@PrintType,";
                mySql += "@Import,";
                mySql += "@StationID2,";
                mySql += "@PlanID";
                mySql += ")";

                // PrintType is sent as Int and Import as Text; the other seven parameters are
                // VarChar. Their order must match the index-based value assignments below.
                parameters = new SqlParameter[] { 
                        new SqlParameter("@ID",SqlDbType.VarChar),
                        new SqlParameter("@StationID",SqlDbType.VarChar),
                        new SqlParameter("@OneBarCode",SqlDbType.VarChar),
                        new SqlParameter("@BarCode",SqlDbType.VarChar),
                        new SqlParameter("@StockNo",SqlDbType.VarChar),
                        new SqlParameter("@PrintType",SqlDbType.Int),
                        new SqlParameter("@Import",SqlDbType.Text),
                        new SqlParameter("@StationID2",SqlDbType.VarChar),
                        new SqlParameter("@PlanID",SqlDbType.VarChar)
                    };

                parameters[0].Value = md.ID;
                parameters[1].Value = md.StationID;
                parameters[2].Value = md.OneBarCode;
                parameters[3].Value = md.BarCode;
                parameters[4].Value = md.StockNo;
                parameters[5].Value = md.PrintType;
                parameters[6].Value = md.Import;
                parameters[7].Value = md.StationID2;
                parameters[8].Value = md.PlanID;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters);

                return true;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Returns barcode rows whose Station equals the station of the production-line view row
        /// with the given stationno and linetype 2, whose order belongs to a plan with status 2.
        /// Any barcode recorded with jiaoyanjieguo 'ng' in yw_jiaoyan1 is left out.
        /// </summary>
        public DataTable SearchInfo(string stationNo)
        {
            try
            {
                // Station is compared with "=", so a subquery yielding more than one station makes
                // SQL Server raise an error, which is logged and returns null. A subquery yielding
                // no station gives no rows.
                string mySql = @"select * from MD_BarCode where barcode not in (select barcode from yw_jiaoyan1 where jiaoyanjieguo='ng') and 
Station=(select station from md_v_productionline  where orderno in (select orderno from md_productionplan where status=2) and linetype=2  and stationno=@StationID) ";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@StationID",SqlDbType.VarChar)
                    };

                parameters[0].Value = stationNo;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询全部信息
        /// </summary>
        public DataTable SearchInfoAll()
        {
            try
            {
                // Applies the same NG exclusion as SearchInfo, without the station restriction.
                string mySql = "select * from MD_BarCode where barcode not in (select barcode from yw_jiaoyan1 where jiaoyanjieguo='ng')";

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, (SqlParameter[])null).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据工序进行查询
        /// </summary>
        public DataTable SearchBarCode()
        {
            try
            {
                // Returns at most the seven most recent barcodes by connecttime whose stationno2
                // is 'SSOUT2', or fewer when fewer exist.
                string mySql = "select top 7 barcode from md_barcode where stationno2='SSOUT2' order by connecttime desc";

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, (SqlParameter[])null).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据一维码查询记录
        /// </summary>
        public DataTable SearchBarCodeByOne(string oneBarCode)
        {
            try
            {
                // Exact match on OneBarCode; several rows can come back if the column repeats a
                // value.
                string mySql = "select * from " + TableName + " where OneBarCode=@OneBarCode";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@OneBarCode",SqlDbType.VarChar)
                    };

                parameters[0].Value = oneBarCode;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据二维码查询查询
        /// </summary>
        public DataTable SearchBarCodeByTwo(string BarCode)
        {
            try
            {
                // Same lookup as SearchBarCodeByOne but on the BarCode column, with no StationID
                // condition, unlike SearchInfoByBarCode.
                string mySql = "select * from " + TableName + " where BarCode=@BarCode";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@BarCode",SqlDbType.VarChar)
                    };

                parameters[0].Value = BarCode;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据二维码查电芯序列号
        /// </summary>
        public DataTable SearchSerialNoByBarCode(string Code)
        {
            try
            {
                // The subquery keeps only codes that equal @Code, start with 'A' and have DType
                // '2' in the view. The result is therefore the Md_BarCode rows whose code equals
                // @Code when the view holds such a row, and empty otherwise. TOP 2 does not change
                // which value matches.
                string mySql = "select *  from " + TableName + " where 1=1 and (code in ( select top 2 code from  ywymUser.v_serialno_onlyin where left(code,1)='A' and DType='2'  and Code=@Code order by RealWorkTime desc ))";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@Code",SqlDbType.VarChar)
                    };

                parameters[0].Value = Code;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }



        /// <summary>
        /// 根据二维码查询信息
        /// </summary>
        public DataTable SearchInfoByBarCode(string BarCode)
        {
            try
            {
                // The StationID!='' test also drops rows whose StationID is NULL, since a
                // comparison with NULL is not true. Rows cleared by UpdateInfo are excluded as
                // well.
                string mySql = "select * from " + TableName + " where BarCode=@BarCode and StationID!=''";
                SqlParameter[] parameters = new SqlParameter[] { 
                        new SqlParameter("@BarCode",SqlDbType.VarChar)
                    };

                parameters[0].Value = BarCode;

                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters).Tables[0];
                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        #region 修改
        /// <summary>
        ///  修改信息
        /// </summary>
        public bool UpdateInfo(MESClassLibrary.Model.BarCodeModel md)
        {
            try
            {
                string mySql = "";
                SqlParameter[] parameters = null;
                // Detaches every row bound to the model's StationID by setting it to an empty
                // string. No other model property is read, and zero affected rows still returns
                // true.
                mySql = "update Md_BarCode set StationID='' where StationID=@StationID";

                parameters = new SqlParameter[] { 
                        new SqlParameter("@StationID",SqlDbType.VarChar)
                    };

                parameters[0].Value = md.StationID;
             

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters);

                return true;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 删除

        /// <summary>
        /// 根据二维码进行删除包装
        /// </summary>
        public bool DelBarCode(MESClassLibrary.Model.BarCodeModel md)
        {
            try
            {
                string mySql = "";
                SqlParameter[] parameters = null;
                // Removes every row carrying this BarCode, whether there are many or none, and
                // returns true either way.
                mySql = "delete  from Md_BarCode where BarCode=@BarCode";
                parameters = new SqlParameter[] { 
                        new SqlParameter("@BarCode",SqlDbType.VarChar)
                    };
                parameters[0].Value = md.BarCode;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, mySql, parameters);
                return true;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion


        /// <summary>
        /// 在本地事务中把条码写入指定的条码表（失败时抛出，由调用方回滚）
        /// </summary>
        public bool AddInfoNew(LocalDBService local, MESClassLibrary.Model.BarCodeModel md, string tableName)
        {
            // Each value is embedded as a quoted literal after passing through WmsDAL.Quote, and
            // tableName is inserted as given. A null PrintType becomes the unquoted keyword NULL;
            // otherwise its number is written unquoted. The columns differ from AddInfo: BoxNo is
            // written, while Import and StationID2 are not.
            string sql = "insert into " + tableName + " (ID,StationID,OneBarCode,BarCode,StockNo,PrintType,BoxNo,PlanID) values ('"
                + Injection.WmsDAL.Quote(md.ID) + "','" + Injection.WmsDAL.Quote(md.StationID) + "','" + Injection.WmsDAL.Quote(md.OneBarCode) + "','"
                + Injection.WmsDAL.Quote(md.BarCode) + "','" + Injection.WmsDAL.Quote(md.StockNo) + "'," + (md.PrintType == null ? "NULL" : md.PrintType.ToString()) + ",'"
                + Injection.WmsDAL.Quote(md.BoxNo) + "','" + Injection.WmsDAL.Quote(md.PlanID) + "')";
            // There is no try/catch here, so exceptions reach the caller, which is expected to
            // roll back its local transaction. The return value is whatever Exec_NonQuery reports.
            return local.Exec_NonQuery(sql);
        }

        /// <summary>
        /// 一箱的条码及零件名称
        /// </summary>
        public DataTable SearchInfoByBox(string boxNo)
        {
            try
            {
                // The left join keeps every v_Code row of the box even when no tb_Product row
                // shares its StockNo; PartName is then DBNull.
                string mySql = "select v.BoxNo, v.OneBarCode, v.BarCode, p.ProductName as PartName from v_Code v left join tb_Product p on v.StockNo = p.StockNo where v.BoxNo=@BoxNo";
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, new SqlParameter("@BoxNo", SqlDbType.VarChar) { Value = boxNo }).Tables[0];
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// Returns the database server time read by "select getdate()", converted through its
        /// string form.
        /// </summary>
        public DateTime GetDateTime()
        {
            string mySql = "";
            try
            {
                mySql = "select getdate() as NowTime";

                DateTime dt;
                DataTable dt1 = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, mySql, (SqlParameter[])null).Tables[0];
                // An empty result falls back to the local clock, as does an exception in the catch
                // below, so the method returns a time instead of throwing on a failed query.
                if (dt1 != null && dt1.Rows.Count > 0)
                {
                    dt = Convert.ToDateTime(dt1.Rows[0]["NowTime"].ToString());
                }
                else
                {
                    dt = DateTime.Now;
                }
                
             

                return dt;
            }
            catch (Exception e)
            {
                BLL.Log.LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return DateTime.Now;
            }
        }
    }
}
