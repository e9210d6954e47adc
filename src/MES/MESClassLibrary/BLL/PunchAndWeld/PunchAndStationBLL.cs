/*
 * Manages records that tie a station, an address number and a port name to up to fourteen product
 * slots, serving add, edit, delete, list and lookup operations. Adds and updates first run
 * duplicate checks: an Entity Framework query against WELVENEXEntities, plus a raw SQL query for
 * updates. They then hand the entity to the shared BasicBLL field db, and deletes go straight to
 * it. Listing and the combobox feed run parameterized SQL through SqlHelper, map rows to models
 * with Tool.ConvertTo and serialize them to JSON. Every method except GetComboboxData logs
 * exceptions through LogErrBLL and returns false or null instead of throwing.
 */
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.PunchAndWeld;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.PunchAndWeld
{
    public class PunchAndStationBLL
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_PunchAndStation md)
        {
            // Two uniqueness rules are checked in order before inserting. False comes back both
            // for a clash and for an exception, so a caller cannot tell them apart from the
            // result.
            try
            {
                WELVENEXEntities db1 = new WELVENEXEntities();
                // First rule: no other record may share this StationID, AddressNo and PortName.
                // For example, adding address 3 on port COM1 at a station fails if any record
                // already has those three values, whatever its products.
                List<tb_PunchAndStation> sers = db1.tb_PunchAndStation.Where(p => p.StationID == md.StationID && p.AddressNo == md.AddressNo && p.PortName==md.PortName).ToList();
                if (sers.Any())
                {
                    return false;
                }
                else
                {
                    // Second rule: the same station may not already pair this ProductID1 with this
                    // ProductID2. Only the first two product slots count here, while UpdateInfo
                    // compares all fourteen.
                    List<tb_PunchAndStation> sers1 = db1.tb_PunchAndStation.Where(p => p.StationID == md.StationID && p.ProductID1 == md.ProductID1 && p.ProductID2 == md.ProductID2).ToList();
                    if (sers1.Any())
                    {
                        return false;
                    }
                    else
                    {
                        // Reached only when both queries come back empty.
                        return db.AddInfo(md);
                    }
                }
               
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// Shared helper behind the writes in AddInfo, UpdateInfo and DeleteInfo. It is a field
        /// initializer, so it is set for every instance no matter where it sits in the class.
        /// </summary>
        BasicBLL<tb_PunchAndStation> db = new BasicBLL<tb_PunchAndStation>();
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="page">要显示的页数</param>
        /// <param name="pagesize">每页多少条记录</param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize,string partNo1)
        {
            try
            {
                // Returned unchanged when no rows match, so an empty result is a bare JSON array
                // rather than the total/rows object built below.
                string strs = "[]";
                int listCount = 0;
                List<PunchAndStationModel1> sers = new List<PunchAndStationModel1>();
                // Joins the mapping table to tb_Product once per product slot and to tb_Station.
                // Aliases tb_Product_1 to tb_Product_13 cover slots 1 to 13, and the unaliased
                // tb_Product covers slot 14. The nested RIGHT OUTER JOIN on slot 12 still keeps
                // every mapping row, so a slot with no matching product yields null PartNo and
                // ProductName columns instead of dropping the row. TOP 50 with no ORDER BY caps
                // the rows read, and the server picks which 50.
                string str = @"SELECT top 50 dbo.tb_PunchAndStation.ID, dbo.tb_Station.StationNo, tb_Product_1.PartNo AS PartNo1, 
                                    tb_Product_1.ProductName AS ProductName1, tb_Product_2.PartNo AS PartNo2, 
                                    tb_Product_2.ProductName AS ProductName2, tb_Product_3.PartNo AS PartNo3, 
                                    tb_Product_3.ProductName AS ProductName3, tb_Product_4.PartNo AS PartNo4, 
                                    tb_Product_4.ProductName AS ProductName4, tb_Product_5.PartNo AS PartNo5, 
                                    tb_Product_5.ProductName AS ProductName5, dbo.tb_PunchAndStation.IsCheck, dbo.tb_PunchAndStation.AddressNo, 
                                    dbo.tb_PunchAndStation.PortName, tb_Product_6.PartNo AS PartNo6, tb_Product_6.ProductName AS ProductName6, 
                                    tb_Product_7.PartNo AS PartNo7, tb_Product_7.ProductName AS ProductName7, tb_Product_8.PartNo AS PartNo8, 
                                    tb_Product_8.ProductName AS ProductName8, tb_Product_9.PartNo AS PartNo9, 
                                    tb_Product_9.ProductName AS ProductName9, tb_Product_10.PartNo AS PartNo10, 
                                    tb_Product_10.ProductName AS ProductName10, tb_Product_11.PartNo AS PartNo11, 
                                    tb_Product_11.ProductName AS ProductName11, tb_Product_12.PartNo AS PartNo12, 
                                    tb_Product_12.ProductName AS ProductName12, tb_Product_13.PartNo AS PartNo13, 
                                    tb_Product_13.ProductName AS ProductName13, dbo.tb_Product.PartNo AS PartNo14, 
                                    dbo.tb_Product.ProductName AS ProductName14
                                    FROM dbo.tb_Product AS tb_Product_12 RIGHT OUTER JOIN
                                    dbo.tb_PunchAndStation LEFT OUTER JOIN
                                    dbo.tb_Product ON dbo.tb_PunchAndStation.ProductID14 = dbo.tb_Product.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_13 ON dbo.tb_PunchAndStation.ProductID13 = tb_Product_13.ProductID ON 
                                    tb_Product_12.ProductID = dbo.tb_PunchAndStation.ProductID12 LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_11 ON dbo.tb_PunchAndStation.ProductID11 = tb_Product_11.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_10 ON dbo.tb_PunchAndStation.ProductID10 = tb_Product_10.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_9 ON dbo.tb_PunchAndStation.ProductID9 = tb_Product_9.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_8 ON dbo.tb_PunchAndStation.ProductID8 = tb_Product_8.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_7 ON dbo.tb_PunchAndStation.ProductID7 = tb_Product_7.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_6 ON dbo.tb_PunchAndStation.ProductID6 = tb_Product_6.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_5 ON dbo.tb_PunchAndStation.ProductID5 = tb_Product_5.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_4 ON dbo.tb_PunchAndStation.ProductID4 = tb_Product_4.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_3 ON dbo.tb_PunchAndStation.ProductID3 = tb_Product_3.ProductID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_2 ON dbo.tb_PunchAndStation.ProductID2 = tb_Product_2.ProductID LEFT OUTER JOIN
                                    dbo.tb_Station ON dbo.tb_PunchAndStation.StationID = dbo.tb_Station.StationID LEFT OUTER JOIN
                                    dbo.tb_Product AS tb_Product_1 ON dbo.tb_PunchAndStation.ProductID1 = tb_Product_1.ProductID
                                    WHERE 1=1 ";
                // Stays null when no filter is given, so the query runs with no parameters.
                SqlParameter[] sp = null;
                if (!string.IsNullOrWhiteSpace(partNo1))
                {
                    // Substring match on the slot-1 part number only. For example, PartNo1 'AB'
                    // matches 'XAB-01'. Any % or _ in the input also acts as a LIKE wildcard.
                    str = str + " And tb_Product_1.PartNo  like '%' + @PartNo1 + '%' ";
                    sp = new SqlParameter[] { new SqlParameter("@PartNo1", partNo1) };
                }
                
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, str, sp).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    sers = Tool.ConvertTo<PunchAndStationModel1>(dt).ToList();
                }
                if (sers.Count > 0)
                {
                    // The total reported is the count after the TOP 50 cap, so it is at most 50,
                    // and paging happens in memory over these rows.
                    listCount = sers.Count;
                    // Turns a one-based page into a zero-based skip count. Page '3' with pagesize
                    // '10' skips 20 rows and takes the next 10. A non-numeric string throws a
                    // FormatException, which the catch turns into a null return.
                    int pageindex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    sers = sers.Skip(pageindex).Take(Convert.ToInt32(pagesize)).ToList();

                    JsonDataModel<PunchAndStationModel1> json = new JsonDataModel<PunchAndStationModel1>();
                    json.total = listCount.ToString();
                    json.rows = sers;
                    strs = JSONTools.ScriptSerialize<JsonDataModel<PunchAndStationModel1>>(json);

                }
                return strs;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // Null on failure, distinct from the '[]' returned when no rows match.
                return null;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_PunchAndStation md)
        {
            try
            {
                List<PunchAndStationModel> sendList = new List<PunchAndStationModel>();
                // Looks for another record whose fourteen product slots all equal the incoming
                // ones. ISNULL maps a null column to '' so it matches an absent incoming value,
                // and ID <> @ID leaves out the record being edited.
                string sql = @"SELECT   dbo.tb_PunchAndStation.ID, dbo.tb_PunchAndStation.ProductID1, dbo.tb_PunchAndStation.ProductID2, 
                                dbo.tb_PunchAndStation.ProductID3, dbo.tb_PunchAndStation.ProductID4, dbo.tb_PunchAndStation.ProductID5, 
                                dbo.tb_PunchAndStation.ProductID6, dbo.tb_PunchAndStation.ProductID7, dbo.tb_PunchAndStation.ProductID8,
                                dbo.tb_PunchAndStation.ProductID9, dbo.tb_PunchAndStation.ProductID10, dbo.tb_PunchAndStation.ProductID11, 
                                dbo.tb_PunchAndStation.ProductID12, dbo.tb_PunchAndStation.ProductID13, dbo.tb_PunchAndStation.ProductID14
                                FROM dbo.tb_PunchAndStation where 1=1 and 
                                ISNULL(ProductID1,'')=@ProductID1 and ISNULL(ProductID2,'')=@ProductID2 and ISNULL(ProductID3,'')=@ProductID3 and ISNULL(ProductID4,'')=@ProductID4 and ISNULL(ProductID5,'')=@ProductID5 and ISNULL(ProductID6,'')=@ProductID6 and ISNULL(ProductID7,'')=@ProductID7 and ISNULL(ProductID8,'')=@ProductID8 and ISNULL(ProductID9,'')=@ProductID9 and ISNULL(ProductID10,'')=@ProductID10 and ISNULL(ProductID11,'')=@ProductID11 and ISNULL(ProductID12,'')=@ProductID12  and ISNULL(ProductID13,'')=@ProductID13 and ISNULL(ProductID14,'')=@ProductID14 and ID <> @ID ";
                object[] values = { md.ProductID1, md.ProductID2, md.ProductID3, md.ProductID4, md.ProductID5, md.ProductID6, md.ProductID7, md.ProductID8, md.ProductID9, md.ProductID10, md.ProductID11, md.ProductID12, md.ProductID13, md.ProductID14 };
                SqlParameter[] sp = new SqlParameter[15];
                for (int n = 0; n < 14; n++)
                {
                    // Convert.ToString turns a null slot into an empty string, which lines up with
                    // the ISNULL(...,'') side of the comparison. Parameters are named @ProductID1
                    // to @ProductID14 to match the query, and @ID takes the last of the 15 slots.
                    sp[n] = new SqlParameter("@ProductID" + (n + 1), Convert.ToString(values[n]));
                }
                sp[14] = new SqlParameter("@ID", Convert.ToString((object)md.ID));
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sp).Tables[0];
                // Any row means another record already carries the same fourteen-product
                // combination, so the edit is refused.
                if (dt != null && dt.Rows.Count>0)
                {
                    return false;
                }
                else
                {
                    WELVENEXEntities db1 = new WELVENEXEntities();
                    // Same station/address/port rule as in AddInfo, but it excludes the record's
                    // own ID so that saving it with those values unchanged does not clash with
                    // itself.
                    List<tb_PunchAndStation> sers1 = db1.tb_PunchAndStation.Where(p => p.StationID == md.StationID && p.AddressNo == md.AddressNo && p.PortName == md.PortName && p.ID !=md.ID).ToList();
                    if (sers1.Any())
                    {
                        return false;
                    }
                    else
                    {
                        string[] str = null;
                        // Column names handed to db.UpdateInfo along with the entity. ID is not in
                        // the list.
                        str = new string[] { "StationID", "ProductID1", "ProductID2", "ProductID3", "ProductID4", "ProductID5", "IsCheck", "AddressNo", "PortName", "CheckDone", "ProductID6", "ProductID7", "ProductID8", "ProductID9", "ProductID10", "ProductID11", "ProductID12", "ProductID13", "ProductID14" };
                        return db.UpdateInfo(md, str);
                    }
                }
              

               
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_PunchAndStation md)
        {
            try
            {
                // No duplicate or dependency check is made here; the entity goes straight to
                // db.DelInfo.
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查询工序对应关系
        /// </summary>
        /// <param name="partNo1"></param>
        /// <param name="partNo2"></param>
        /// <returns></returns>
        public DataTable IsMath(string partNo1,string partNo2)
        {
            try
            {
              // Passes straight through to PunchAndStationDAL. A DAL exception is logged and comes
              // back as a null table, so callers must check for null before reading rows.
              PunchAndStationDAL da = new PunchAndStationDAL();
              return da.IsMath(partNo1,partNo2);
              
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询料号和工位对应关系
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public DataTable IsMath1(string partNo,string stationNo)
        {
            try
            {
                PunchAndStationDAL da = new PunchAndStationDAL();
                // Same pass-through and null-on-failure behaviour as IsMath, for the
                // part-number/station lookup.
                return da.IsMath1(partNo, stationNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 绑定料号下拉框
        /// </summary>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public string GetComboboxData(string stationNo)
        {
            try
            {
                string datas = "[]";
                List<PartModel> carModels = new List<PartModel>();
                // Lists the slot-1 part number of every mapping at the given station. Although
                // tb_Station is left-joined, the WHERE on s.StationNo drops rows with no station
                // match. A mapping whose ProductID1 has no product still yields a row with a null
                // PartNo.
                string sql = @"SELECT p.PartNo FROM dbo.tb_PunchAndStation ps
                                LEFT OUTER JOIN dbo.tb_Product p ON ps.ProductID1=p.ProductID 
                                LEFT OUTER JOIN dbo.tb_Station s ON ps.StationID=s.StationID
                                WHERE s.StationNo=@StationNo";
                // A null station number is sent as '' rather than as a null parameter.
                SqlParameter[] sp = new SqlParameter[] { new SqlParameter("@StationNo", stationNo ?? "") };
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, sp).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    carModels = Tool.ConvertTo<PartModel>(dt).ToList();
                }
                // Serialized even when no rows came back, in which case the empty list is what
                // gets serialized.
                datas = JSONTools.ScriptSerialize<List<PartModel>>(carModels);
                return datas;
            }
            catch (Exception)
            {
                // Unlike the other methods, failures here are not logged and yield an empty string
                // rather than null or '[]'.
                return "";
            }
        }
       
    }
}
