/*
 * Reads assembly BOM rows and box records from SQL Server. BOM rows come from tb_ZPBom joined to
 * tb_Station and to tb_Product twice: once through ProductID1 for the assembled product and once
 * through ProductID2 for the component part. Box records come from tb_ZPBox. Each method builds
 * its SQL text with SqlParameter values, runs it through SqlHelper with the connection string from
 * SqlHelper.GetConnSting(), and returns a table, a count, a flag or a JSON string. Nothing is
 * shared between calls. Exceptions are logged through LogErrBLL.AddInfo with the current method
 * and turned into a fallback value (null, "", false or 0), so callers must check for these.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.ZPPlan
{
    /// <summary>
    /// 装配BOM
    /// </summary>
    public class ZPBomDAL
    {

        /// <summary>
        /// 根据工站料号-产品料号-零件料号-步骤 判断是否存在
        /// </summary>
        /// <param name="stationNo">工站</param>
        /// <param name="partNo1">产品料号</param>
        /// <param name="partNo2">零件料号</param>
        /// <param name="step">步骤</param>
        /// <returns></returns>
        public DataTable IsMath(string stationNo,string partNo1,string partNo2,int step)
        {
            // An empty table means no BOM row matches all four keys. A null return means the query
            // threw and the error was logged.
            try
            {
                // The nested RIGHT OUTER JOINs keep every tb_ZPBom row and attach its station,
                // product and component. The equality tests in the WHERE clause then drop any row
                // whose station or product is missing, because a NULL never equals a parameter. In
                // this query tb_Product is the assembled product (ProductID1) and tb_Product_1 is
                // the component (ProductID2).
                string sqlStr= @"SELECT dbo.tb_Station.StationNo, dbo.tb_Product.PartNo AS PartNo1, tb_Product_1.PartNo AS PartNo2, 
                            dbo.tb_ZPBom.Step,dbo.tb_ZPBom.MouldNo,dbo.tb_ZPBom.IsScanCode
                            FROM  dbo.tb_Station RIGHT OUTER JOIN
                            dbo.tb_Product RIGHT OUTER JOIN
                            dbo.tb_Product AS tb_Product_1 RIGHT OUTER JOIN
                            dbo.tb_ZPBom ON tb_Product_1.ProductID = dbo.tb_ZPBom.ProductID2 ON 
                            dbo.tb_Product.ProductID = dbo.tb_ZPBom.ProductID1 ON dbo.tb_Station.StationID = dbo.tb_ZPBom.StationID
                            where dbo.tb_Station.StationNo=@stationNo and dbo.tb_Product.PartNo=@partNo1 and tb_Product_1.PartNo=@partNo2 and dbo.tb_ZPBom.Step=@step";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@stationNo", SqlDbType.VarChar) { Value = stationNo },
                    new SqlParameter("@partNo1", SqlDbType.VarChar) { Value = partNo1 },
                    new SqlParameter("@partNo2", SqlDbType.VarChar) { Value = partNo2 },
                    new SqlParameter("@step", SqlDbType.Int) { Value = step },
                };

                // ExecuteDataset returns a DataSet, and only its first result set is used.
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];

            }
            catch (Exception ex)
            {
                // Logging the exception text and the calling method is the only trace of the
                // failure, because the caller only receives null.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据工站-产品料号-模具 查找零件
        /// </summary>
        /// <param name="stationNo">工站</param>
        /// <param name="partNo1">产品料号</param>
        /// <param name="mould">模具</param>
        /// <returns></returns>
        public DataTable SearchPartAndMould
            (string stationNo, string partNo1, 
            string mould)
        {
            try
            {
                // The isnull(...,'') <> '' tests exclude BOM rows that have no component product
                // or no mould number. This means only rows usable for a mould lookup come back,
                // along with the product's StockNo and IsHigh.
                string sqlStr = @"SELECT b.StationID, p1.StockNo, b.MouldNo, b.ProductID1, b.ProductID2, p2.PartNo AS p2, p1.PartNo AS p1, 
                        s.StationNo,p1.IsHigh
                        FROM dbo.tb_Station s RIGHT OUTER JOIN
                        dbo.tb_ZPBom AS b ON s.StationID = b.StationID LEFT OUTER JOIN
                        dbo.tb_Product AS p1 ON b.ProductID1 = p1.ProductID LEFT OUTER JOIN
                        dbo.tb_Product AS p2 ON b.ProductID2 = p2.ProductID
                        where s.StationNo=@stationNo and p1.PartNo=@partNo1 and b.MouldNo=@mould and  isnull(b.ProductID2,'') <> '' and isnull(b.MouldNo,'')<>''";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@stationNo", SqlDbType.VarChar) { Value = stationNo },
                    new SqlParameter("@partNo1", SqlDbType.VarChar) { Value = partNo1 },
                    new SqlParameter("@mould", SqlDbType.VarChar) { Value = mould },
                };

                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];

            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查找详情
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <returns></returns>
        public string SearchStepInfo(string page, string pagesize, string partNo1, string partNo2)
        {
            try
            {
                // "[]" is returned when no BOM rows match. When rows do match, the result is
                // instead an object with total and rows, so callers must handle both shapes.
                string json = "[]";
                int total = 0;
                List<ZPBomModel> itemList = new List<ZPBomModel>();
                // The base query ends with "where 1=1" so that each optional filter below can be
                // appended starting with " and". Unlike IsMath, here tb_Product_1 is the assembled
                // product (ProductID1) and tb_Product is the component (ProductID2).
                string sqlStr = @"SELECT dbo.tb_ZPBom.StationID, dbo.tb_Station.StationNo, dbo.tb_Station.Des, tb_Product_1.StockNo AS StockNo1, 
                        tb_Product_1.ProductName AS ProductName1, tb_Product_1.PartNo AS PartNo1, dbo.tb_Product.StockNo AS StockNo2, 
                        dbo.tb_Product.ProductName AS ProductName2, dbo.tb_Product.PartNo AS PartNo2, dbo.tb_ZPBom.ID, 
                        dbo.tb_ZPBom.ProductID1, dbo.tb_ZPBom.ProductID2, dbo.tb_ZPBom.MouldNo, 
                        dbo.tb_ZPBom.Step, dbo.tb_ZPBom.IsScanCode, dbo.tb_ZPBom.IsPhoto
                        FROM dbo.tb_Station RIGHT OUTER JOIN
                        dbo.tb_Product RIGHT OUTER JOIN
                        dbo.tb_ZPBom ON dbo.tb_Product.ProductID = dbo.tb_ZPBom.ProductID2 LEFT OUTER JOIN
                        dbo.tb_Product AS tb_Product_1 ON dbo.tb_ZPBom.ProductID1 = tb_Product_1.ProductID ON 
                        dbo.tb_Station.StationID = dbo.tb_ZPBom.StationID where 1=1";
                List<SqlParameter> sqlParms = new List<SqlParameter>();
                if (!string.IsNullOrEmpty(partNo1))
                {
                    // This is a substring match on the product part number, for example partNo1
                    // "A12" also matches "XA123". A null or empty value skips the filter entirely.
                    sqlStr = sqlStr + " and tb_Product_1.PartNo like @partNo1";
                    sqlParms.Add(new SqlParameter("@partNo1", SqlDbType.VarChar) { Value = "%" + partNo1 + "%" });
                }
                if (!string.IsNullOrEmpty(partNo2))
                {
                    sqlStr = sqlStr + " and tb_Product.PartNo like @partNo2";
                    sqlParms.Add(new SqlParameter("@partNo2", SqlDbType.VarChar) { Value = "%" + partNo2 + "%" });
                }
                // Ordering by station and then step gives a stable row order, so the in-memory
                // paging below returns consistent pages.
                sqlStr += " order by dbo.tb_Station.StationNo,dbo.tb_ZPBom.Step";
                // Every matching row is loaded. Paging happens afterwards in memory, not in SQL.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms.ToArray()).Tables[0];
                if (null != dt && dt.Rows.Count > 0)
                {
                    // CommonTools.ConvertTo maps the table columns onto ZPBomModel objects, one
                    // per row.
                    itemList = CommonTools.ConvertTo<ZPBomModel>(dt).ToList();
                }
                if (itemList.Count > 0)
                {
                    total = itemList.Count;
                    // total keeps the full match count before paging. For example, page "3" and
                    // pagesize "10" give RealStartRow 20, so rows 21 to 30 are taken. A
                    // non-numeric page or pagesize makes Convert.ToInt32 throw, and the catch
                    // returns "".
                    int RealStartRow = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);//计算页

                    itemList = itemList.Skip(RealStartRow).Take(Convert.ToInt32(pagesize)).ToList();
                    json = JSONTools.ScriptSerialize(new JsonDataModel<ZPBomModel>() { total = total.ToString(), rows = itemList });
                }
                return json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // An empty string marks an error, which is distinct from "[]" for no matching
                // rows.
                return "";
            }
        }
        /// <summary>
        /// 同一个物料是否最后一步
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public bool IsLast(string partNo, int step)
        {
            try
            {
                // Looks for any BOM row of this product with a Step greater than step, across all
                // stations. For example, with steps 1, 2 and 3 and step = 2, the row for step 3 is
                // found and the method returns false. The step value is an int, so it is
                // concatenated directly into the SQL text rather than passed as a parameter.
                string sqlStr = @"SELECT s.StationNo, p.PartNo, b.Step, b.MouldNo, b.IsScanCode, b.IsPhoto
                            FROM dbo.tb_Product INNER JOIN
                            dbo.tb_Product AS p ON dbo.tb_Product.ProductID = p.ProductID RIGHT OUTER JOIN
                            dbo.tb_ZPBom AS b ON p.ProductID = b.ProductID1 LEFT OUTER JOIN
                            dbo.tb_Station AS s ON b.StationID = s.StationID
                            where p.PartNo =@partNo and b.Step>" + step + "";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@partNo", SqlDbType.VarChar) { Value = partNo ?? "" },
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
                if (null != dt && dt.Rows.Count > 0)
                {
                    // Any later step means the given step is not the product's last one.
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // An error also returns false, so callers cannot tell a failed query from "more
                // steps follow".
                return false;
            }
        }
        /// <summary>
        /// 查找是否有后续步骤
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="station"></param>
        /// <returns></returns>
        public DataTable SearchStep(string partNo, string station)
        {
            try
            {
                // Lists every BOM step for the product at this one station, in ascending Step
                // order. The first row is therefore the lowest step at that station. A null partNo
                // or station becomes "", which matches nothing unless such values are stored.
                string sqlStr = @"SELECT s.StationNo, p.PartNo, b.Step, b.MouldNo, b.IsScanCode, b.IsPhoto
                            FROM dbo.tb_Product INNER JOIN
                            dbo.tb_Product AS p ON dbo.tb_Product.ProductID = p.ProductID RIGHT OUTER JOIN
                            dbo.tb_ZPBom AS b ON p.ProductID = b.ProductID1 LEFT OUTER JOIN
                            dbo.tb_Station AS s ON b.StationID = s.StationID
                            where p.PartNo =@partNo and s.StationNo = @station
                            order by b.Step ";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@partNo", SqlDbType.VarChar) { Value = partNo ?? "" },
                    new SqlParameter("@station", SqlDbType.VarChar) { Value = station ?? "" },
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据工站、料号和步骤查找详情
        /// </summary>
        /// <param name="station"></param>
        /// <param name="partNo"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public DataTable SearchInfoByStep(string station,string partNo,int step)
        {
            try
            {
                // Returns the BOM row for one station, product and step. The assembled product's
                // fields come from tb_Product_1 (StockNo, PartNo, ProductName, ProgramNo), while
                // the component's name and part number come back as MaterialName and MaterialNo.
                // The integer step is concatenated directly into the SQL text.
                string sqlStr = @"SELECT dbo.tb_Station.StationNo, dbo.tb_ZPBom.Step, dbo.tb_ZPBom.IsScanCode, dbo.tb_ZPBom.IsPhoto, 
                        tb_Product_1.StockNo, tb_Product_1.PartNo, tb_Product_1.ProductName, dbo.tb_ZPBom.ProductID2, 
                        dbo.tb_Product.ProductName AS MaterialName, dbo.tb_Product.PartNo AS MaterialNo, tb_Product_1.ProgramNo
                        FROM dbo.tb_ZPBom LEFT OUTER JOIN
                        dbo.tb_Product ON dbo.tb_ZPBom.ProductID2 = dbo.tb_Product.ProductID LEFT OUTER JOIN
                        dbo.tb_Station ON dbo.tb_ZPBom.StationID = dbo.tb_Station.StationID LEFT OUTER JOIN
                        dbo.tb_Product AS tb_Product_1 ON dbo.tb_ZPBom.ProductID1 = tb_Product_1.ProductID
                        where dbo.tb_Station.StationNo=@station and tb_Product_1.PartNo=@partNo and dbo.tb_ZPBom.Step=" + step;
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@station", SqlDbType.VarChar) { Value = station ?? "" },
                    new SqlParameter("@partNo", SqlDbType.VarChar) { Value = partNo ?? "" },
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 是否有比step步骤先的面码
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public int SearchBeforeStepCount(string partNo,int step)
        {
            try
            {
                // Counts the product's BOM rows with a Step lower than step across all stations.
                // For example, with steps 1, 2 and 3 and step = 3, the result is 2. With step = 1,
                // the result is 0.
                string sqlStr =@"SELECT p.PartNo, s.StationNo, m.ID, m.StationID, m.ProductID1, m.ProductID2, m.MouldNo, m.Step, m.IsScanCode, m.IsPhoto, 
                                m.UserID, m.CreateTime
                                FROM dbo.tb_ZPBom AS m LEFT OUTER JOIN
                                dbo.tb_Product AS p ON m.ProductID1 = p.ProductID LEFT OUTER JOIN
                                dbo.tb_Station AS s ON m.StationID = s.StationID
                                where p.PartNo =@partNo and m.Step< "+step+"";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@partNo", SqlDbType.VarChar) { Value = partNo ?? "" },
                };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
                if(null!=dt && dt.Rows.Count>0)
                {
                    // The row count of the returned table is the number of earlier steps.
                    return dt.Rows.Count;
                }
                return 0;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // An error returns 0, which is the same value as "no earlier steps".
                return 0;
            }
        }
    }

    /// <summary>
    /// 加工信息
    /// </summary>
    public class ZPBoxDAL
    {

        /// <summary>
        /// 新增箱号
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(ZPBoxModel md)
        {
            try
            {
                // The ID comes from the caller's model and is not generated here. Only ID, BoxNo
                // and PartNo are written.
                String sqlStr = "insert into tb_ZPBox (ID,BoxNo,PartNo) values(@ID,@BoxNo,@PartNo)";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@ID", SqlDbType.VarChar) { Value = md.ID },
                    new SqlParameter("@BoxNo", SqlDbType.VarChar) { Value = md.BoxNo },
                    new SqlParameter("@PartNo", SqlDbType.VarChar) { Value = md.PartNo }
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms);
                // true means only that ExecuteNonQuery ran without throwing.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 根据料号获取箱号信息
        /// </summary>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public DataTable SearchBoxByPartNo(string partNo)
        {
            try
            {
                // Returns the most recently created box for the part number whose Flag is not 2.
                // Because Flag <> 2 is false for NULL, boxes with no Flag value are excluded too.
                // The result has at most one row.
                string sqlStr = "select top 1 * from tb_ZPBox where PartNo=@partNo and Flag <> 2 order by CreateTime desc";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@partNo", SqlDbType.VarChar) { Value = partNo ?? "" }
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据箱号获取箱号信息
        /// </summary>
        /// <param name="boxNo"></param>
        /// <returns></returns>
        public DataTable SearchCountByBoxNo(string boxNo)
        {
            try
            {
                // Performs the same latest-box lookup as SearchBoxByPartNo, but keyed by box
                // number. It returns at most one row, with Flag 2 and NULL flags excluded.
                string sqlStr = "select top 1 * from tb_ZPBox where BoxNo=@boxNo and Flag <> 2 order by CreateTime desc";
                SqlParameter[] sqlParms = new SqlParameter[]
                {
                    new SqlParameter("@boxNo", SqlDbType.VarChar) { Value = boxNo ?? "" }
                };
                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), System.Data.CommandType.Text, sqlStr, sqlParms).Tables[0];
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}
