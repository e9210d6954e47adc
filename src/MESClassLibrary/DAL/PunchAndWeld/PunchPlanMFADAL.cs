/*
 * Keeps two per-device production queues, tb_PunchMFAPlan and tb_PunchNGCCPlan, filled from
 * t_JIS_Assemble. SearchPlan and SearchPlan_F choose the source rows for a device through a fixed
 * mapping from device number to car model codes; SearchPlan reads through GetConnSting1 and
 * SearchPlan_F through GetConnSting2. InsertPlan and InsertPlan_F copy those rows into the queue
 * tables through GetConnSting and skip any productionNumber and Sort pair already present.
 * SearchMFAPlan and NGCC then return the oldest unfinished entry for a device, and UpFinish and
 * UpFinish_F mark it finished so the next read moves on. Every method logs exceptions through
 * LogErrBLL and returns null or false instead of throwing.
 */
using System;
using System.Data;
using System.Linq;
using MESClassLibrary.Model;
using System.Data.SqlClient;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.PunchAndWeld
{
    /// <summary>
    /// MFA设备计划的DAL
    /// </summary>
    public class PunchPlanMFADAL
    {
        /// <summary>
        /// 获取计划
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <returns></returns>
        public DataTable SearchPlan(string DeviceNo)
        {
            try
            {
                string strSql = "";
                // Each known device number selects rows for fixed CarmodelCode values. All
                // branches filter on IsCheck = 1, PreCheck = 0 and IsOnline = 0 and return the
                // same twelve columns, which InsertPlan reads by name.
                if (DeviceNo == "BMPTJQSB-05-094")
                {
                    strSql = @"select  CarModelCode,productionNumber,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName,BarCode,Sort ,ColorCode ,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'Z177-S' order by CheckTime";
                }
                else if (DeviceNo == "BMPTJQSB-05-099")
                {
                    strSql = @"select  CarModelCode,productionNumber ,itemNumber,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort,ColorCode ,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'Z177-AMG' order by CheckTime";
                }
                else if (DeviceNo == "BMPTJQSB-05-166")
                {
                    // This device takes five car model codes joined by UNION, which also drops
                    // rows that are exact duplicates across the branches. The final ORDER BY
                    // CheckTime sorts the combined result, so rows reach InsertPlan in check-time
                    // order.
                    strSql = @"select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'X247-S' 
                        union 
                        select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'H247-S'
                        union
                        select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'X243-S'
                        union
                        select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'H243-S'
                        union
                        select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'X243-A'
                        order by CheckTime";
                }
                // The source rows are read through GetConnSting1, while InsertPlan writes the
                // queue through GetConnSting, so reading and writing use different
                // connection-string getters.
                DataTable dt0 = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting1(), CommandType.Text, strSql).Tables[0];
                return dt0;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <returns></returns>
        public bool InsertPlan(string DeviceNo)
        {
            try
            {
                // One model object and one 13-slot parameter array are reused for every row. Each
                // pass overwrites all the model fields and all thirteen parameters, so no value
                // carries over from the previous row.
                PunchMFAModel md = new PunchMFAModel();
                string strSql = "";
                SqlParameter[] parameters = new SqlParameter[13];

                // A null table (a logged read error) or an empty one skips the loop, and the
                // method still returns true, so true does not mean that any rows were added.
                DataTable dt = SearchPlan(DeviceNo);
                if (dt != null && dt.Rows.Count>0)
                {                   
                    for(int i=0;i<dt.Rows.Count;i++)
                    {
                        md.CarModelCode = dt.Rows[i]["CarModelCode"].ToString();
                        md.productionNumber = dt.Rows[i]["productionNumber"].ToString();
                        md.itemNumber = dt.Rows[i]["itemNumber"].ToString();
                        md.description = dt.Rows[i]["description"].ToString();
                        // Dates and Sort are parsed from each cell's text. A DBNull cell turns
                        // into an empty string, the conversion throws, and the method logs the
                        // error and returns false.
                        md.assemblyDate = Convert.ToDateTime(dt.Rows[i]["assemblyDate"].ToString());
                        md.BillNo = dt.Rows[i]["BillNo"].ToString();
                        md.partType = dt.Rows[i]["partType"].ToString();
                        md.ColorName = dt.Rows[i]["ColorName"].ToString();
                        md.BarCode = dt.Rows[i]["BarCode"].ToString();
                        md.Sort = Convert.ToInt32(dt.Rows[i]["Sort"].ToString());
                        md.ColorCode = dt.Rows[i]["ColorCode"].ToString();
                        md.CheckTime = Convert.ToDateTime(dt.Rows[i]["CheckTime"].ToString());
                        md.DeviceNo = DeviceNo;

                        // The IF NOT EXISTS guard makes the copy repeatable. For example, if the
                        // pair (P1, 2) was copied in an earlier run, running again skips it and
                        // inserts only pairs not yet present, such as (P1, 3). IsFinish is not
                        // supplied here, and SearchMFAPlan returns only rows where it is 0.
                        strSql = @"IF NOT  EXISTS(SELECT * FROM [dbo].[tb_PunchMFAPlan] WHERE productionNumber=@productionNumber AND Sort=@Sort) INSERT INTO [dbo].[tb_PunchMFAPlan] ([CarModelCode],[productionNumber],[itemNumber],
                              [description],[assemblyDate],[BillNo],[partType],[ColorName],[BarCode],[Sort],[ColorCode],[CheckTime],[DeviceNo]) VALUES (@CarModelCode,@productionNumber,@itemNumber,@description,@assemblyDate,
                                @BillNo,@partType,@ColorName,@BarCode,@Sort,@ColorCode,@CheckTime,@DeviceNo)";

                        // Several parameter names here lack the @ prefix; SqlClient adds the
                        // prefix when the command is sent, so they still bind to the placeholders
                        // in the statement.
                        parameters[0] = new SqlParameter("CarModelCode", SqlDbType.VarChar);
                        parameters[0].Value = md.CarModelCode;
                        parameters[1] = new SqlParameter("@productionNumber", SqlDbType.VarChar);
                        parameters[1].Value = md.productionNumber;
                        parameters[2] = new SqlParameter("itemNumber", SqlDbType.VarChar);
                        parameters[2].Value = md.itemNumber;
                        parameters[3] = new SqlParameter("@description", SqlDbType.VarChar);
                        parameters[3].Value = md.description;
                        parameters[4] = new SqlParameter("assemblyDate", SqlDbType.DateTime);
                        parameters[4].Value = md.assemblyDate;
                        parameters[5] = new SqlParameter("@BillNo", SqlDbType.VarChar);
                        parameters[5].Value = md.BillNo;
                        parameters[6] = new SqlParameter("partType", SqlDbType.VarChar);
                        parameters[6].Value = md.partType;
                        parameters[7] = new SqlParameter("@ColorName", SqlDbType.VarChar);
                        parameters[7].Value = md.ColorName;
                        parameters[8] = new SqlParameter("BarCode", SqlDbType.VarChar);
                        parameters[8].Value = md.BarCode;
                        parameters[9] = new SqlParameter("@Sort", SqlDbType.Int);
                        parameters[9].Value = md.Sort;
                        parameters[10] = new SqlParameter("ColorCode", SqlDbType.VarChar);
                        parameters[10].Value = md.ColorCode;
                        parameters[11] = new SqlParameter("@CheckTime", SqlDbType.DateTime);
                        parameters[11].Value = md.CheckTime;
                        parameters[12] = new SqlParameter("DeviceNo", SqlDbType.VarChar);
                        parameters[12].Value = md.DeviceNo;

                        // Each row is sent in its own call, so if a later row fails, the rows
                        // inserted by earlier passes stay in the table.
                        SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);
                    }
                }
               
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取计划
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <returns></returns>
        public DataTable SearchMFAPlan(string DeviceNo)
        {
            try
            {
                // TOP 1 with ORDER BY ID returns the unfinished entry with the lowest ID for this
                // device. The same row keeps coming back until UpFinish marks it finished, and an
                // empty table means the device has nothing left in its queue.
                string strSql = @"select top 1 * from [dbo].[tb_PunchMFAPlan] where IsFinish=0 and DeviceNo=@DeviceNo order by ID";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                // A null device number becomes an empty string, so the query still runs and
                // matches only rows whose DeviceNo is empty.
                parameters[0].Value = DeviceNo ?? "";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 标记为已完成
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool UpFinish(int ID)
        {
            try
            {
                // Setting IsFinish is what lets SearchMFAPlan move on to the next entry. An ID
                // that matches no row changes nothing, and the method still returns true.
                string strSql = @"update tb_PunchMFAPlan set IsFinish=1 where ID=" + ID.ToString();
               SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }

        /// <summary>
        /// 获取计划
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <returns></returns>
        public DataTable SearchPlan_F(string DeviceNo)
        {
            try
            {
                string strSql = "";
                // Same shape as SearchPlan but with its own device-number mapping. The one device
                // number shared with SearchPlan maps here to two car model codes instead of five.
                if (DeviceNo == "BMPTJQSB-05-093")
                {
                    strSql = @"select  CarModelCode,productionNumber,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName,BarCode,Sort ,ColorCode ,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'Z177-S' order by CheckTime";
                }
                else if (DeviceNo == "BMPTJQSB-05-098")
                {
                    strSql = @"select  CarModelCode,productionNumber ,itemNumber,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort,ColorCode ,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'Z177-AMG' order by CheckTime";
                }
                else if (DeviceNo == "BMPTJQSB-05-166")
                {
                    strSql = @"select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'X247-S' 
                        union 
                        select  CarModelCode,productionNumber ,itemNumber ,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort ,ColorCode,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'X243-S'
                        order by CheckTime";
                }
                else if (DeviceNo == "BMPTJQSB-05-123")
                {
                    strSql = @"select  CarModelCode,productionNumber ,itemNumber,[description]  ,assemblyDate ,BillNo ,
                        partType ,ColorName ,BarCode ,Sort,ColorCode ,CheckTime  from t_JIS_Assemble 
                        where IsCheck = 1 and PreCheck = 0 and IsOnline =0 and CarmodelCode = 'H247-S' order by CheckTime";
                }
                // Source rows for this queue are read through GetConnSting2, while InsertPlan_F
                // writes through GetConnSting.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting2(), CommandType.Text, strSql).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 插入计划
        /// </summary>
        /// <returns></returns>
        public bool InsertPlan_F(string DeviceNo)
        {
            try
            {
                // Mirrors InsertPlan step for step, but its source is SearchPlan_F and its target
                // is tb_PunchNGCCPlan; the same reuse, parsing and null-table rules apply.
                PunchMFAModel md = new PunchMFAModel();
                string strSql = "";
                SqlParameter[] parameters = new SqlParameter[13];

                DataTable dt = SearchPlan_F(DeviceNo);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        md.CarModelCode = dt.Rows[i]["CarModelCode"].ToString();
                        md.productionNumber = dt.Rows[i]["productionNumber"].ToString();
                        md.itemNumber = dt.Rows[i]["itemNumber"].ToString();
                        md.description = dt.Rows[i]["description"].ToString();
                        md.assemblyDate = Convert.ToDateTime(dt.Rows[i]["assemblyDate"].ToString());
                        md.BillNo = dt.Rows[i]["BillNo"].ToString();
                        md.partType = dt.Rows[i]["partType"].ToString();
                        md.ColorName = dt.Rows[i]["ColorName"].ToString();
                        md.BarCode = dt.Rows[i]["BarCode"].ToString();
                        md.Sort = Convert.ToInt32(dt.Rows[i]["Sort"].ToString());
                        md.ColorCode = dt.Rows[i]["ColorCode"].ToString();
                        md.CheckTime = Convert.ToDateTime(dt.Rows[i]["CheckTime"].ToString());
                        md.DeviceNo = DeviceNo;

                        // The guard checks productionNumber and Sort only within tb_PunchNGCCPlan,
                        // so a source row already queued in tb_PunchMFAPlan can still be queued
                        // here.
                        strSql = @"IF NOT  EXISTS(SELECT * FROM [dbo].[tb_PunchNGCCPlan] WHERE productionNumber=@productionNumber AND Sort=@Sort) INSERT INTO [dbo].[tb_PunchNGCCPlan] ([CarModelCode],[productionNumber],[itemNumber],
                              [description],[assemblyDate],[BillNo],[partType],[ColorName],[BarCode],[Sort],[ColorCode],[CheckTime],[DeviceNo]) VALUES (@CarModelCode,@productionNumber,@itemNumber,@description,@assemblyDate,
                                @BillNo,@partType,@ColorName,@BarCode,@Sort,@ColorCode,@CheckTime,@DeviceNo)";

                        parameters[0] = new SqlParameter("CarModelCode", SqlDbType.VarChar);
                        parameters[0].Value = md.CarModelCode;
                        parameters[1] = new SqlParameter("@productionNumber", SqlDbType.VarChar);
                        parameters[1].Value = md.productionNumber;
                        parameters[2] = new SqlParameter("itemNumber", SqlDbType.VarChar);
                        parameters[2].Value = md.itemNumber;
                        parameters[3] = new SqlParameter("@description", SqlDbType.VarChar);
                        parameters[3].Value = md.description;
                        parameters[4] = new SqlParameter("assemblyDate", SqlDbType.DateTime);
                        parameters[4].Value = md.assemblyDate;
                        parameters[5] = new SqlParameter("@BillNo", SqlDbType.VarChar);
                        parameters[5].Value = md.BillNo;
                        parameters[6] = new SqlParameter("partType", SqlDbType.VarChar);
                        parameters[6].Value = md.partType;
                        parameters[7] = new SqlParameter("@ColorName", SqlDbType.VarChar);
                        parameters[7].Value = md.ColorName;
                        parameters[8] = new SqlParameter("BarCode", SqlDbType.VarChar);
                        parameters[8].Value = md.BarCode;
                        parameters[9] = new SqlParameter("@Sort", SqlDbType.Int);
                        parameters[9].Value = md.Sort;
                        parameters[10] = new SqlParameter("ColorCode", SqlDbType.VarChar);
                        parameters[10].Value = md.ColorCode;
                        parameters[11] = new SqlParameter("@CheckTime", SqlDbType.DateTime);
                        parameters[11].Value = md.CheckTime;
                        parameters[12] = new SqlParameter("DeviceNo", SqlDbType.VarChar);
                        parameters[12].Value = md.DeviceNo;

                        SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取计划
        /// </summary>
        /// <param name="DeviceNo"></param>
        /// <returns></returns>
        public DataTable NGCC(string DeviceNo)
        {
            try
            {
                // Works like SearchMFAPlan for the NGCC queue: it returns the unfinished entry
                // with the lowest ID for the device, an empty table when there is none, and null
                // after a logged error.
                string strSql = @"select top 1 * from [dbo].[tb_PunchNGCCPlan] where IsFinish=0 and DeviceNo=@DeviceNo order by ID";
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@DeviceNo", SqlDbType.VarChar);
                parameters[0].Value = DeviceNo ?? "";
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters).Tables[0];
                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 标记为已完成
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool UpFinish_F(int ID)
        {
            try
            {
                // Marks an NGCC entry finished so that NGCC returns the next one. The ID must come
                // from tb_PunchNGCCPlan, because this statement updates only that table.
                string strSql = @"update tb_PunchNGCCPlan set IsFinish=1 where ID=" + ID.ToString();
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }

        }

    }
}
