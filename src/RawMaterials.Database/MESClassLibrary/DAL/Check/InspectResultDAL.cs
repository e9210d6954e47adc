/*
 * Reads inspection results from Check_Result, together with Repairrecords and BarcodeRelation, for
 * inspection client lists and statistics. Every query keeps only rows with State '*' or '-' and
 * IsChecked 0, and it separates records by IsBack: 0 for the plain lists and statistics, 1 for the
 * repair lists. Each query also limits DateResults to the given start and end times, and optional
 * filters are appended as parameters only when their argument is non-empty. Each paged query pairs
 * with a count query that repeats its FROM and WHERE text, so a filter changed in one must be
 * copied to its partner to keep page totals right. Failures are logged and returned as null or 0,
 * except in SearchCountByRepair, which lets exceptions reach the caller.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.Check
{
    public class InspectResultDAL
    {
        /// <summary>
        /// 分页方法
        /// </summary>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">行数</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="position">检验职位</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        public DataTable SearchByPage(int pageIndex, int pageSize, string StartTime, string EndTime, string position, string inspectResult)
        {
            // Builds a CTE A that numbers every matching row by BarcodeName, then returns one page
            // of it ordered by that number. Only this method and SearchCount require
            // PartsInfo.Barcode = BarcodeName, which adds the BarcodeType column and leaves out
            // results with no PartsInfo row.
            try
            {
                string strSql = @"WITH A AS ( SELECT  ROW_NUMBER() OVER(ORDER BY BarcodeName) 
                                               AS RowIndex ,
                                               SampleNumber AS SampleNumber,
                                               BarcodeName AS barcode,
                                               PaintName0 AS PaintName0,
                                               DateResults AS createTime,
                                               Remark3 AS Remark3,
                                               InspectResult AS InspectResult,
								                [Check_Result].InspectPeople AS InspectPeople,
								                [PartsInfo].BarcodeType AS BarcodeType,
                                                CONVERT(NVARCHAR(100),[Repairrecords].InspectionCount) AS BeforeFVI,
                                                CONVERT(NVARCHAR(100),[Check_Result].InspectionCount) AS AfterFVI,
                                                [Check_Result].Position AS Position  
                                        FROM     [Check_Result],PartsInfo as [PartsInfo],
                                                 [Repairrecords],[BarcodeRelation] WHERE [Check_Result].State IN ('*','-') 
                                        AND [PartsInfo].Barcode=[Check_Result].BarcodeName 
                                        AND [Check_Result].IsBack=0
                                        AND [Check_Result].IsChecked=0 ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSql += " AND DateResults>=@StartTime AND DateResults<=@EndTime ";
                // Both times are always bound; a null argument becomes an empty string rather than
                // an unset parameter.
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));

                // Position and result filters are appended only for non-empty arguments, and their
                // values travel as parameters, never inside the SQL text.
                if (!string.IsNullOrEmpty(position))
                {
                    strSql += " AND [Check_Result].Position=@Position ";
                    parameters.Add(new SqlParameter("@Position", position));
                }
                if (!string.IsNullOrEmpty(inspectResult))
                {
                    strSql += " AND [Check_Result].InspectResult=@InspectResult ";
                    parameters.Add(new SqlParameter("@InspectResult", inspectResult));
                }

                // This parenthesis closes the CTE after all the optional filters, so any new
                // filter must be appended before this line.
                strSql += @")
                                    SELECT * FROM A ORDER BY RowIndex";
                // Paging is computed in C# and inlined as numbers, with pageIndex counted from 1:
                // pageIndex 3 and pageSize 20 give OFFSET 40 ROWS FETCH NEXT 20 ROWS ONLY, which
                // is rows 41 to 60 by RowIndex. A pageIndex of 0 or less gives a negative offset,
                // and a pageSize of 0 gives FETCH NEXT 0; SQL Server rejects both, and the catch
                // turns the error into null.
                strSql += " OFFSET " + ((pageIndex - 1) * pageSize) + " ROWS";
                strSql += " FETCH NEXT " + pageSize + " ROWS ONLY";


                // Returns the first table of the result, so a page past the end is an empty table,
                // while null means the query failed and was logged.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters.ToArray()).Tables[0];
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 分页方法
        /// </summary>
        /// <param name="pageIndex">页数</param>
        /// <param name="pageSize">行数</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        public DataTable SearchRepairByPage(int pageIndex, int pageSize, string StartTime, string EndTime, string inspectResult)
        {
            // Same paging scheme as SearchByPage, but for IsBack = 1 rows. It has no PartsInfo
            // join, no position filter and no BarcodeType or Position columns. SearchCountByRepair
            // gives its matching total.
            try
            {
                string strSql = @"WITH A AS ( SELECT  ROW_NUMBER() OVER(ORDER BY BarcodeName) 
                                               AS RowIndex ,
                                               SampleNumber AS SampleNumber,
                                               BarcodeName AS barcode,
                                               PaintName0 AS PaintName0,
                                               DateResults AS createTime,
                                               Remark3 AS Remark3,
                                               InspectResult AS InspectResult,
								                InspectPeople,
                                                CONVERT(NVARCHAR(100),[Repairrecords].InspectionCount) AS BeforeFVI,
                                                CONVERT(NVARCHAR(100),[Check_Result].InspectionCount) AS AfterFVI 
                                        FROM     [Check_Result],[Repairrecords],[BarcodeRelation]
                                        WHERE [Check_Result].State IN ('*','-') 
                                        AND [Check_Result].IsBack=1
                                        AND [Check_Result].IsChecked=0 ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSql += " AND DateResults>=@StartTime AND DateResults<=@EndTime ";
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));

                if (!string.IsNullOrEmpty(inspectResult))
                {
                    strSql += " AND [Check_Result].InspectResult=@InspectResult ";
                    parameters.Add(new SqlParameter("@InspectResult", inspectResult));
                }

                strSql += @")
                                    SELECT * FROM A ORDER BY RowIndex";
                // Same offset arithmetic as SearchByPage: (pageIndex - 1) * pageSize rows are
                // skipped.
                strSql += " OFFSET " + ((pageIndex - 1) * pageSize) + " ROWS";
                strSql += " FETCH NEXT " + pageSize + " ROWS ONLY";


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters.ToArray()).Tables[0];
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 获取数据数量
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="position">检验职位</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        public int SearchCount(string StartTime, string EndTime, string position, string inspectResult)
        {
            // Counts rows under the same FROM and WHERE text as SearchByPage, with the same
            // optional filters, so the result is the total that the page count is worked out from.
            try
            {
                string strSqlCount = @"SELECT COUNT(1) AS Total           
                                        FROM     [Check_Result],PartsInfo as [PartsInfo],[Repairrecords],[BarcodeRelation]
                                        WHERE [Check_Result].State IN ('*','-') 
                                        AND [PartsInfo].Barcode=[Check_Result].BarcodeName 
                                        AND [Check_Result].IsBack=0
                                        AND [Check_Result].IsChecked=0 ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSqlCount += " AND DateResults>=@StartTime AND DateResults<=@EndTime ";
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));

                if (!string.IsNullOrEmpty(position))
                {
                    strSqlCount += " AND [Check_Result].Position=@Position ";
                    parameters.Add(new SqlParameter("@Position", position));
                }
                if (!string.IsNullOrEmpty(inspectResult))
                {
                    strSqlCount += " AND [Check_Result].InspectResult=@InspectResult ";
                    parameters.Add(new SqlParameter("@InspectResult", inspectResult));
                }

                // COUNT returns exactly one row, so Rows[0] exists whenever the query succeeds;
                // the Total cell is converted to int through its string form.
                return Convert.ToInt32(SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlCount, parameters.ToArray()).Tables[0].Rows[0]["Total"].ToString());
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                // A failure is logged and returns 0, which a caller cannot tell apart from a
                // search with no matching rows.
                return 0;
            }
        }

        /// <summary>
        /// 获取数据数量
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        public int SearchCountByRepair(string StartTime, string EndTime, string inspectResult)
        {
            // Counterpart of SearchRepairByPage. It has no try/catch, so a database or conversion
            // error propagates to the caller instead of being logged.
            string strSqlCount = @"SELECT COUNT(1) AS Total           
                                         FROM    [Check_Result],[Repairrecords],[BarcodeRelation] WHERE [Check_Result].State IN ('*','-') 
                                        AND [Check_Result].IsBack=1
                                        AND [Check_Result].IsChecked=0 ";
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSqlCount += " AND DateResults>=@StartTime AND DateResults<=@EndTime ";
            parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));
            parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));

            if (!string.IsNullOrEmpty(inspectResult))
            {
                strSqlCount += " AND [Check_Result].InspectResult=@InspectResult ";
                parameters.Add(new SqlParameter("@InspectResult", inspectResult));
            }

            return Convert.ToInt32(SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSqlCount, parameters.ToArray()).Tables[0].Rows[0]["Total"].ToString());
        }

        /// <summary>
        /// 检验客户端查询
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="position">检验职位</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        public DataTable Search(string StartTime, string EndTime, string position, string inspectResult)
        {
            // Unpaged list for the inspection client, newest DateResults first. Several columns
            // are aliased to Chinese display headers, so callers that read columns by name must
            // use these headers rather than the barcode and createTime names that SearchByPage
            // returns.
            try
            {
                string strSql = @"SELECT  SampleNumber AS [样品条码号],
                                                BarcodeName AS [工件条码号],
                                               PaintName0 AS [车间],
                                               DateResults AS [检测日期],
                                               Remark3 AS [机器人号],
                                               InspectResult AS InspectResult,
								                InspectPeople,
                                                CONVERT(NVARCHAR(100),[Repairrecords].InspectionCount) AS BeforeFVI,
                                                CONVERT(NVARCHAR(100),[Check_Result].InspectionCount) AS AfterFVI 
                                        FROM     [Check_Result],[Repairrecords],[BarcodeRelation]
                                        WHERE [Check_Result].State IN ('*','-') 
                                        AND [Check_Result].IsBack=0
                                        AND [Check_Result].IsChecked=0 ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                // End time is bound before start time here; parameters are matched by name, so
                // their order in the list has no effect.
                strSql += " AND DateResults<=@EndTime AND DateResults>=@StartTime ";
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));

                if (!string.IsNullOrEmpty(position))
                {
                    strSql += " AND [Check_Result].Position=@Position ";
                    parameters.Add(new SqlParameter("@Position", position));
                }
                if (!string.IsNullOrEmpty(inspectResult))
                {
                    strSql += " AND [Check_Result].InspectResult=@InspectResult ";
                    parameters.Add(new SqlParameter("@InspectResult", inspectResult));
                }

                // No leading space is needed, because every fragment appended before this one ends
                // with a space.
                strSql += @"ORDER BY DateResults DESC";

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters.ToArray()).Tables[0];
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 检验客户端查询
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="inspectResult">检验结果</param>
        /// <returns></returns>
        public DataTable SearchByRepair( string StartTime, string EndTime, string inspectResult)
        {
            try
            {
                // Unpaged IsBack = 1 list, newest first; its columns mix display headers with the
                // barcode and createTime names used by the paged queries.
                string strSql = @"SELECT SampleNumber AS [样品条码号],
                                                BarcodeName AS barcode,
                                               PaintName0 AS [车间],
                                               DateResults AS createTime,
                                               Remark3 AS [机器人号],
                                               InspectResult AS InspectResult,
								                InspectPeople,
                                                CONVERT(NVARCHAR(100),[Repairrecords].InspectionCount) AS BeforeFVI,
                                                CONVERT(NVARCHAR(100),[Check_Result].InspectionCount) AS AfterFVI 
                                        FROM     [Check_Result],[Repairrecords],[BarcodeRelation]
                                        WHERE [Check_Result].State IN ('*','-') 
                                        AND [Check_Result].IsBack=1 
                                        AND [Check_Result].IsChecked=0 ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSql += " AND DateResults<=@EndTime AND DateResults>=@StartTime ";
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));

                if (!string.IsNullOrEmpty(inspectResult))
                {
                    strSql += " AND [Check_Result].InspectResult=@InspectResult ";
                    parameters.Add(new SqlParameter("@InspectResult", inspectResult));
                }

                strSql += @"ORDER BY DateResults DESC";


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters.ToArray()).Tables[0];
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 职位统计
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="side">左右侧</param>
        /// <returns></returns>
        public DataTable SearchByPosition(string StartTime, string EndTime,string side,string product)
        {
            try
            {
                // Returns a single row of twelve counts, one per exact Position value, where each
                // SUM(CASE ...) adds 1 for each matching row. Rows whose Position matches none of
                // the twelve still pass the WHERE clause but add to no column. When no row matches
                // at all, each SUM is NULL, so the cells hold DBNull rather than 0.
                string strSql = @"SELECT SUM( CASE  WHEN Position = '本体检验员（左侧）'  THEN 1  ELSE 0 END) AS LeftBody ,
                                        SUM( CASE  WHEN Position = '底盘检验员（左侧）'  THEN 1  ELSE 0 END) AS LeftChassis ,
                                        SUM( CASE  WHEN Position = '车门检验员（左侧）'  THEN 1  ELSE 0 END) AS LeftDoor ,
                                        SUM( CASE  WHEN Position = '引擎盖检验员(机油)'  THEN 1  ELSE 0 END) AS LeftEngine ,
                                        SUM( CASE  WHEN Position = '行李箱检验员（左侧）'  THEN 1  ELSE 0 END) AS LeftTrunk ,
                                        SUM( CASE  WHEN Position = '本体检验员（右侧）'  THEN 1  ELSE 0 END) AS RightBody ,
                                        SUM( CASE  WHEN Position = '底盘检验员（右侧）'  THEN 1  ELSE 0 END) AS  RightChassis ,
                                        SUM( CASE  WHEN Position = '车门检验员（右侧）'  THEN 1  ELSE 0 END) AS  RightDoor ,
                                        SUM( CASE  WHEN Position = '引擎盖检验员(水油)'  THEN 1  ELSE 0 END) AS RightEngine ,
                                        SUM( CASE  WHEN Position = '行李箱检验员（右侧）'  THEN 1  ELSE 0 END) AS RightTrunk ,
                                        SUM( CASE  WHEN Position = '前保检验员'  THEN 1  ELSE 0 END) AS FrontBumper ,
                                        SUM( CASE  WHEN Position = '后保检验员'  THEN 1  ELSE 0 END) AS RearBumper                                      
                                        FROM     [Check_Result],[Repairrecords],[BarcodeRelation] WHERE [Check_Result].State IN ('*','-') 
                                        AND [Check_Result].IsBack=0
                                        AND [Check_Result].IsChecked=0
                                        AND DateResults>=@StartTime AND DateResults<=@EndTime ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));

                // For "左" the pattern becomes '%左侧%', and '引擎盖检验员(机油)' is added explicitly,
                // because it has no 侧 in it but is counted as LeftEngine. For "右" only the '%右侧%'
                // pattern applies. Any other non-empty value adds neither a filter nor an @Side
                // parameter.
                if (!string.IsNullOrEmpty(side))
                {
                    if ("左".Equals(side))
                    {
                        strSql += " AND (Position LIKE '%' + @Side + '侧%' OR Position='引擎盖检验员(机油)' ) ";
                        parameters.Add(new SqlParameter("@Side", side));
                    }
                    if ("右".Equals(side))
                    {
                        strSql += " AND Position LIKE '%' + @Side + '侧%' ";
                        parameters.Add(new SqlParameter("@Side", side));
                    }
                }
                // Only the exact value "Bumper" narrows the rows, to the four listed positions,
                // and any other product value is ignored. These positions are fixed text, so no
                // parameter is added.
                if (!string.IsNullOrEmpty(product))
                {
                    if ("Bumper".Equals(product))
                    {
                        strSql += " AND (Position='左侧车身检验员' OR Position='右侧车身检验员'  OR Position='前保检验员' " +
                              " OR Position='后保检验员') ";
                    }
                }

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters.ToArray()).Tables[0];
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 结果统计
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="side">左右侧</param>
        /// <returns></returns>
        public DataTable SearchByResult(string StartTime, string EndTime,string side)
        {
            try
            {
                // Returns one row with PassNum and UnPassNum, which count InspectResult '合格' and
                // '不合格'. The IN filter added below keeps every other result out, so the two sums
                // together equal the number of matching rows.
                string strSql = @"SELECT SUM( CASE  WHEN InspectResult = '合格'  THEN 1  ELSE 0 END) AS PassNum ,
                                        SUM( CASE  WHEN InspectResult = '不合格'  THEN 1  ELSE 0 END) AS UnPassNum                                     
                                        FROM     [Check_Result],[Repairrecords],[BarcodeRelation] WHERE [Check_Result].State IN ('*','-') 
                                        AND [Check_Result].IsBack=0
                                        AND [Check_Result].IsChecked=0 ";
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSql += " AND DateResults>=@StartTime AND DateResults<=@EndTime ";
                parameters.Add(new SqlParameter("@StartTime", StartTime ?? ""));
                parameters.Add(new SqlParameter("@EndTime", EndTime ?? ""));

                // No leading space is needed, since the date fragment before it ends with one.
                strSql += "AND [Check_Result].InspectResult IN ('合格','不合格') ";

                // Same side filter as SearchByPosition, including the extra '引擎盖检验员(机油)' position
                // for "左".
                if (!string.IsNullOrEmpty(side))
                {
                    if ("左".Equals(side))
                    {
                        strSql += " AND (Position LIKE '%' + @Side + '侧%' OR Position='引擎盖检验员(机油)' ) ";
                        parameters.Add(new SqlParameter("@Side", side));
                    }
                    if ("右".Equals(side))
                    {
                        strSql += " AND Position LIKE '%' + @Side + '侧%' ";
                        parameters.Add(new SqlParameter("@Side", side));
                    }
                }

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters.ToArray()).Tables[0];
            }
            catch (Exception e)
            {
                //记录错误日志  
                LogErrBLL.AddInfo(e.ToString(), MethodBase.GetCurrentMethod());
                // null marks a logged failure; a successful call always returns one row, whose
                // sums are DBNull when no row matched.
                return null;
            }
        }
    }
}
