/*
 * Keeps a log of scanned parts and looks up door panels still waiting to be printed. Four public
 * queries each build a fixed select over tb_Assembly_243 and hand it to GetDoorAssemble, which
 * runs it with no parameters. Most other methods work on the table named by the static TableName
 * field: AddInfo writes a scan, updateBoxInfo assigns a box, DelInfo only changes Flag, and the
 * search methods count or list rows by part, batch or box. SearchState and GetRecord name
 * tb_record_243 directly instead of using TableName. Any exception is logged through LogErrBLL and
 * turned into null or false.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using System.Reflection;
namespace MESClassLibrary.DAL.Mistake243
{
    /// <summary>
    /// 243误差保存表DAL层
    /// </summary>
    public class RecordDAL
    {
        #region 多门投入小件查询
        /// <summary>
        /// 查询243门综合板
        /// </summary>
        /// <returns></returns>
        public DataTable GetX243FL_LM()
        {
            // The wildcard on both sides of LIKE matches the part number anywhere inside PartNo.
            // PrintTime IS NULL keeps only rows that are not yet printed, and ORDER BY CreateTime
            // puts the oldest first. The three sibling methods differ only in the part number they
            // search for.
            string sql = "SELECT * FROM [dbo].[tb_Assembly_243] WHERE PartNo like '%A2438808501%' AND PrintTime IS NULL ORDER BY CreateTime";
            return GetDoorAssemble(sql);
        }

        /// <summary>
        /// 查询247门综合板
        /// </summary>
        /// <returns></returns>
        public DataTable GetX243HL_LM()
        {
            string sql = "SELECT * FROM [dbo].[tb_Assembly_243] WHERE PartNo like '%A2478850222%' AND PrintTime IS NULL ORDER BY CreateTime";
            return GetDoorAssemble(sql);
        }

        /// <summary>
        /// 查询243弧门面板
        /// </summary>
        /// <returns></returns>
        public DataTable GetX243FR_LM()
        {
            string sql = "SELECT * FROM [dbo].[tb_Assembly_243] WHERE PartNo like '%A2438808601%' AND PrintTime IS NULL ORDER BY CreateTime";
            return GetDoorAssemble(sql);
        }

        /// <summary>
        /// 查询247弧门面板
        /// </summary>
        /// <returns></returns>
        public DataTable GetX243HRH_LM()
        {
            string sql = "SELECT * FROM [dbo].[tb_Assembly_243] WHERE PartNo like '%A2478850322%' AND PrintTime IS NULL ORDER BY CreateTime";
            return GetDoorAssemble(sql);
        }

        /// <summary>
        /// 门板查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private DataTable GetDoorAssemble(string sql)
        {
            // This method receives a complete SQL text from the four door-panel queries above.
            // Those texts contain only literal values, so an empty parameter array is passed.
            try
            {
                SqlParameter[] param = new SqlParameter[] {   };               
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);
                // Returns the first result table, which is empty when nothing is waiting. Null
                // means the query threw and the error has already been logged.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        #endregion

        #region 基础服务
        /// <summary>
        /// 查询投入的日志
        /// </summary>
        /// <param name="PartNo"></param>
        /// <returns></returns>
        public DataTable SearchByPartNo1(string PartNo)
        {
            try
            {
                // TableName is joined into the SQL text, not bound as a parameter, so it must hold
                // a plain table name. The rows come back unordered.
                string sql = "SELECT  * from " + TableName + " where PartNo1=@PartNo";
                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@PartNo",SqlDbType.VarChar)
                };
                param[0].Value = PartNo;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加日志信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(RecordModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] param = null;

                // Writes ID, PartNo1, PartNo2, OrderNo and Type. BoxNo, Flag, CreateTime2 and
                // every other column get the table's defaults until updateBoxInfo or DelInfo sets
                // them.
                sql = "INSERT INTO " + TableName + " (ID,PartNo1,PartNo2,OrderNo,Type";
                sql += ") VALUES (";
                sql += "@ID,";
                sql += "@PartNo1,";
                sql += "@PartNo2,";
                sql += "@OrderNo,";
                sql += "@Type)";

                param = new SqlParameter[] {
                    new SqlParameter("@ID",SqlDbType.VarChar),
                    new SqlParameter("@PartNo1",SqlDbType.VarChar),
                   new SqlParameter("@PartNo2",SqlDbType.VarChar),
                    new SqlParameter("@OrderNo",SqlDbType.VarChar),
                    new SqlParameter("@Type",SqlDbType.Int),
                };
                param[0].Value = md.ID;
                param[1].Value = md.PartNo1;
                param[2].Value = md.PartNo2;
                param[3].Value = md.OrderNo;
                param[4].Value = md.Type;
                // True only means the insert ran. The row is not checked against earlier scans, so
                // the same PartNo2 can be logged twice, and SearchByPartNo2 would then return both
                // rows.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        
        /// <summary>
        /// 获得当前部件该批次数量
        /// 2016-6-9
        /// </summary>
        /// <param name="part"></param>
        /// <param name="batch"></param>
        /// <returns></returns>
        public DataTable GetCount(string part,string batch)
        {
            try
            {
                // PartNo2 is compared in pieces: characters 1 to 11 must equal part and characters
                // 13 to 18 must equal batch. Character 12 and anything after character 18 are
                // ignored. In a 20-character code, the first eleven characters are compared to
                // part, the twelfth is skipped, the next six are compared to batch, and the last
                // two are not read.
                string sql = "SELECT count(*)  as sum from " + TableName + " where SUBSTRING(PartNo2,1,11)=@PartNo2 and SUBSTRING(PartNo2,13,6)=@batch ";
                SqlParameter[] param = new SqlParameter[] {
                      new SqlParameter("@PartNo2",SqlDbType.VarChar),
                      new SqlParameter("@batch",SqlDbType.VarChar)
                };
                param[0].Value = part;
                param[1].Value = batch;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                // The result is a one-row table whose column sum holds the count, which is 0 when
                // nothing matches. Null comes back only after a logged failure.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据条码查询
        /// </summary>
        /// <param name="partno"></param>
        /// <returns></returns>
        public DataTable SearchByPartNo2(string partno)
        {
            try
            {
                string sql = "SELECT  * from " + TableName + " where PartNo2=@PartNo";
                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@PartNo",SqlDbType.VarChar)
                };
                param[0].Value = partno;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据零件号查询箱码
        /// 2018-8-30
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public DataTable SearchBoxByPart(string part)
        {
            try
            {
                // Matches on the first 11 characters of PartNo2 and returns at most one row, the
                // one with the latest CreateTime2. Rows whose CreateTime2 is still NULL sort last
                // in descending order, so a row counts as newest only after updateBoxInfo has
                // stamped it.
                string sql = "SELECT top 1  *  from " + TableName + " where SUBSTRING(PartNo2,1,11)=@PartNo2  order by CreateTime2 desc";
                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@PartNo2",SqlDbType.VarChar)
                };
                param[0].Value = part;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 查询箱条码容量
        /// 2018-8-30
        /// </summary>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public DataTable SearchCountByBox(string boxNo)
        {
            try
            {
                // Counts the rows in the box whose Flag is not 2. A row whose Flag is NULL also
                // drops out, since NULL <> 2 is not true. If DelInfo sets a row's Flag to 2, that
                // row stops counting toward the box.
                string sql = "SELECT  count(*) as sum from " + TableName + " where BoxNo=@BoxNo and Flag <>2";
                SqlParameter[] param = new SqlParameter[] {
                   new SqlParameter("@BoxNo",SqlDbType.VarChar)
                };
                param[0].Value = boxNo;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

         /// <summary>
        /// 更新箱号
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool updateBoxInfo(RecordModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] param = null;

                // CreateTime2 is set to the server's current time, and SearchBoxByPart orders by
                // that column. Every row with the given PartNo2 is updated, not just one, and the
                // caller's Flag replaces the stored one.
                sql = "update "+TableName+" set BoxNo=@BoxNo,CreateTime2=(select getdate()),Flag=@Flag where PartNo2=@PartNo2";
      
                param = new SqlParameter[] {
                    new SqlParameter("@BoxNo",SqlDbType.VarChar),
                   new SqlParameter("@Flag",SqlDbType.Int),
                   new SqlParameter("@PartNo2",SqlDbType.VarChar)
                      
                };
                param[0].Value = md.BoxNo;
                param[1].Value = md.Flag;
                param[2].Value = md.PartNo2;
                
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// 2018-8-30
        /// </summary>
        /// <returns></returns>
        public bool DelInfo(RecordModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] param = null;

                // No row is removed. Only Flag is set to the given value on every row with this
                // PartNo2, and BoxNo and the times stay as they were. The row stays visible to
                // SearchByPartNo2 and GetCount, which do not look at Flag.
                sql = "update "+TableName+" set Flag=@Flag where PartNo2=@PartNo2";
                param = new SqlParameter[] {
                    new SqlParameter("@Flag",SqlDbType.Int),
                new SqlParameter("@PartNo2",SqlDbType.VarChar)
                           
                };
                param[0].Value = md.Flag;
                param[1].Value = md.PartNo2;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return true;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询门体、门板记录
        /// </summary>
        /// <param name="type1"></param>
        /// <param name="type2"></param>
        /// <param name="type3"></param>
        /// <returns></returns>
        public DataTable SearchState(int type1,int type2,int type3)
        {
            try
            {
                // Picks rows whose Type is any of the three given values, whose Flag is 0 and
                // whose CreateTime1 falls on the server's current day. CONVERT with style 120, cut
                // to 10 characters, gives the date as yyyy-mm-dd, which compares as midnight of
                // that day. Appending ' 23:59:59' gives the upper bound. Passing the same value
                // two or three times narrows the search to fewer types.
                string sql = @"
                                SELECT  *  from tb_record_243 where Type in (@type1,@type2,@type3) and Flag =0 AND CreateTime1 >= CONVERT(VARCHAR(10),GETDATE(),120) AND CreateTime1 < (CONVERT(VARCHAR(10),GETDATE(),120)+' 23:59:59') order by CreateTime1
                            ";
                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@type1",SqlDbType.Int),
                    new SqlParameter("@type2",SqlDbType.Int),
                    new SqlParameter("@type3",SqlDbType.Int)
                };
                param[0].Value = type1;
                param[1].Value = type2;
                param[2].Value = type3;
             
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }

       
      
        /// <summary>
        /// 根据箱号查询扫描结果
        /// 2019-4-9
        /// </summary>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public DataTable GetRecord(string boxNo)
        {
            try
            {
                // Returns only the bar code and its first scan time for one box, oldest scan
                // first. Flag is not checked, so rows with any Flag value are included.
                string sql = @"
                                SELECT PartNo2,CreateTime1 FROM tb_record_243 WHERE boxno = @boxNo ORDER BY createtime1
                            ";

                SqlParameter[] param = new SqlParameter[] {
                    new SqlParameter("@boxNo",SqlDbType.VarChar)
                };
                // A null boxNo is sent as SQL NULL. Because boxno = NULL is never true, rows
                // without a box cannot be found this way, and the table comes back empty.
                param[0].Value = (object)boxNo ?? DBNull.Value;
                DataSet ds = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, param);

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public RecordDAL()
        {
        }

        #region 字段
        /// <summary>
        /// The field is public and not read-only, so any code may reassign it. The new name then
        /// applies, for the whole process, to every method that joins TableName into its SQL.
        /// </summary>
        public static string TableName = "tb_Record_243";
        #endregion 字段

    }
}
