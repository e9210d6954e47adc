/*
 * Reads and writes rows of the tb_Record_247 table. Each method builds one parameterized SQL
 * statement, runs it through SqlHelper on the connection string from SqlHelper.GetConnSting(), and
 * returns the first result table or true. Any exception is logged through LogErrBLL and turned
 * into null or false, so callers must check for that. AddInfo creates a row keyed by ID with
 * PartNo1, PartNo2, OrderNo and Type. updateBoxInfo later fills BoxNo, CreateTime2 and Flag for
 * rows with a matching PartNo2, and DelInfo only rewrites Flag. The count methods return a one-row
 * table whose single column is named "sum".
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;

namespace MESClassLibrary.DAL.Mistake247
{
    public class RecordDAL
    {
        /// <summary>
        /// Public static and writable, and read when each statement is built. SearchState,
        /// GetRecord and GetOrderNum spell the table name in their SQL instead, so changing this
        /// value does not redirect them.
        /// </summary>
        public static string TableName = "tb_Record_247";
        /// <summary>
        /// 按料号查询
        /// </summary>
        /// <param name="PartNo"></param>
        /// <returns></returns>
        public DataTable SearchByPartNo1(string PartNo)
        {
            try
            {
                // Exact match on PartNo1. Every matching row is returned with all columns, in no
                // guaranteed order.
                string sqlStr = "SELECT  * from " + RecordDAL.TableName + " where PartNo1=@PartNo";
                SqlParameter[] pars = 
                {
                    new SqlParameter("@PartNo",SqlDbType.VarChar),
                };
                pars[0].Value = PartNo;

                // The statement yields one result set, so Tables[0] is the whole answer. It is an
                // empty table, not null, when nothing matches.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                // Null here means the query failed, which callers can tell apart from an empty
                // result.
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 按箱号查数量
        /// </summary>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public DataTable SearchCountByBox(string boxNo)
        {
            try
            {
                // Rows with Flag 2 are not counted, and every other Flag value is. COUNT(*) always
                // yields one row, so an unknown box gives sum = 0 rather than an empty table.
                string sqlStr = "SELECT  count(*) as sum from " + RecordDAL.TableName + " where BoxNo=@BoxNo and Flag <>2";
                SqlParameter[] pars = 
                {
                    new SqlParameter("@BoxNo",SqlDbType.VarChar),
                };
                pars[0].Value = boxNo;

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 按状态查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchState(int type1,int type2,int type3)
        {
            try
            {
                // Keeps rows whose Type is any of the three values, whose Flag is 0 and whose
                // CreateTime1 falls on the database server's current date. CONVERT style 120 cut
                // to 10 characters gives 'yyyy-mm-dd', which compares as that day's midnight.
                // Appending ' 23:59:59' with a strict '<' leaves out rows stamped within the day's
                // last second. Passing the same value for two of the type arguments simply narrows
                // the set of types.
                string sqlStr = @"
                                SELECT  *  from tb_record_247 where Type in (@type1,@type2,@type3) and Flag =0 AND CreateTime1 >= CONVERT(VARCHAR(10),GETDATE(),120) AND CreateTime1 < (CONVERT(VARCHAR(10),GETDATE(),120)+' 23:59:59') order by CreateTime1
                            ";
                SqlParameter[] pars = 
                {
                    new SqlParameter("@type1",SqlDbType.Int),
                    new SqlParameter("@type2",SqlDbType.Int),
                    new SqlParameter("@type3",SqlDbType.Int),
                };
                pars[0].Value = type1;
                pars[1].Value = type2;
                pars[2].Value = type3;

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(MESClassLibrary.Model.RecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // Columns not listed here, such as CreateTime1, BoxNo and Flag, get whatever the
                // table itself supplies on insert.
                strSql = "INSERT INTO " + RecordDAL.TableName + " (ID,PartNo1,PartNo2,OrderNo,Type";
                strSql += ") VALUES (";
                strSql += "@ID,";
                strSql += "@PartNo1,";
                strSql += "@PartNo2,";
                strSql += "@OrderNo,";
                strSql += "@Type)";

                parameters = new SqlParameter[]{
					new SqlParameter("@ID", SqlDbType.VarChar),
					new SqlParameter("@PartNo1", SqlDbType.VarChar),
                    new SqlParameter("@PartNo2", SqlDbType.VarChar),
                    new SqlParameter("@OrderNo", SqlDbType.VarChar),
                    new SqlParameter("@Type", SqlDbType.Int),
                };

                // The indexes follow the order of the array above, so adding a column means
                // keeping the SQL, the array and these assignments in step.
                parameters[0].Value = md.ID;
                parameters[1].Value = md.PartNo1;
                parameters[2].Value = md.PartNo2;
                parameters[3].Value = md.OrderNo;
                parameters[4].Value = md.Type;
                // The affected-row count is ignored. Success is only the absence of an exception,
                // for example a duplicate ID.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 更新箱号
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool updateBoxInfo(MESClassLibrary.Model.RecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // Updates every row sharing this PartNo2, not just one. CreateTime2 is stamped
                // with the database server's clock, not the client's.
                strSql = "update " + RecordDAL.TableName + " set BoxNo=@BoxNo,CreateTime2=(select getdate()),Flag=@Flag where PartNo2=@PartNo2";

                parameters = new SqlParameter[]{

					new SqlParameter("@BoxNo", SqlDbType.VarChar),
                    new SqlParameter("@Flag", SqlDbType.Int),
                    new SqlParameter("@PartNo2", SqlDbType.VarChar),

                                         };

                parameters[0].Value = md.BoxNo;
                parameters[1].Value = md.Flag;
                parameters[2].Value = md.PartNo2;

                // Returns true even when no row has this PartNo2, because the row count from
                // ExecuteNonQuery is discarded.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(MESClassLibrary.Model.RecordModel md)
        {
            try
            {
                string strSql = "";
                SqlParameter[] parameters = null;

                // Rows are never deleted here. Only Flag is rewritten, to whatever value the
                // caller puts in md.Flag, and BoxNo and the timestamps stay as they are.
                strSql = "update " + RecordDAL.TableName + " set Flag=@Flag where PartNo2=@PartNo2";

                parameters = new SqlParameter[]{

                    new SqlParameter("@Flag", SqlDbType.Int),
                    new SqlParameter("@PartNo2", SqlDbType.VarChar),

                                         };

                parameters[0].Value = md.Flag;
                parameters[1].Value = md.PartNo2;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 根据料号查询箱号
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public DataTable SearchBoxByPart(string part)
        {
            try
            {
                // Matches on the first 11 characters of PartNo2, so part must be exactly 11
                // characters long to find anything. Ordering by CreateTime2 descending returns the
                // most recently boxed row. SQL Server sorts NULL CreateTime2 values last in
                // descending order, so rows never boxed are picked only when no boxed row matches.
                string sqlStr = "SELECT top 1  *  from " + RecordDAL.TableName + " where SUBSTRING(PartNo2,1,11)=@PartNo2  order by CreateTime2 desc";

                SqlParameter[] pars = 
                {
                    new SqlParameter("@PartNo2",SqlDbType.VarChar),
                };
                pars[0].Value = part;


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public DataTable SearchByPartNo2(string partno)
        {
            try
            {
                // Same query shape as SearchByPartNo1, but matches the PartNo2 column.
                string sqlStr = "SELECT  * from " + RecordDAL.TableName + " where PartNo2=@PartNo";
                SqlParameter[] pars = 
                {
                    new SqlParameter("@PartNo",SqlDbType.VarChar),
                };
                pars[0].Value = partno;

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        public DataTable GetCount(string part,string batch)
        {
            try
            {
                // Splits PartNo2 by position: characters 1 to 11 must equal part, and characters
                // 13 to 18 must equal batch, so character 12 is never compared. For an
                // 18-character PartNo2, part takes its first 11 characters and batch its last 6.
                // Flag is not filtered, so rows rewritten by DelInfo are still counted.
                string sqlStr = "SELECT count(*)  as sum from " + RecordDAL.TableName + " where SUBSTRING(PartNo2,1,11)=@PartNo2 and SUBSTRING(PartNo2,13,6)=@batch ";

                SqlParameter[] pars = 
                {
                    new SqlParameter("@PartNo2",SqlDbType.VarChar),
                    new SqlParameter("@batch",SqlDbType.VarChar),
                };
                pars[0].Value = part;
                pars[1].Value = batch;


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 打印明细得到查询数据
        /// </summary>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public DataTable GetRecord(string boxNo)
        {
            try
            {
                // Returns only PartNo2 and CreateTime1 for the box, oldest first. Unlike
                // SearchCountByBox, it does not exclude Flag 2 rows.
                string sqlStr = @"
                                SELECT PartNo2,CreateTime1 FROM tb_record_247 WHERE boxno = @boxNo ORDER BY createtime1
                            ";

                SqlParameter[] pars = 
                {
                    new SqlParameter("@boxNo",SqlDbType.VarChar),
                };
                pars[0].Value = boxNo;

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }

       /// <summary>
        /// 生产统计
       /// </summary>
       /// <param name="orderno"></param>
       /// <returns></returns>
        public DataTable GetOrderNum(string orderno)
        {
            try
            {
                // Counts every row for the order number whatever its Flag. The result has one row
                // with sum = 0 when the order has no records.
                string sqlStr = "SELECT count(*) as sum from tb_record_247 where OrderNo=@OrderNo";

                SqlParameter[] pars = 
                {
                    new SqlParameter("@OrderNo",SqlDbType.VarChar),
                };
                pars[0].Value = orderno;

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, pars).Tables[0];
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}
