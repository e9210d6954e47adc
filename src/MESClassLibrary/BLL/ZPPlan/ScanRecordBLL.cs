/*
 * Handles part scan records per station: AddInfo inserts a row directly through SqlHelper on the
 * connection string from GetConnSting, while IsScan passes a barcode and station to ScanRecordDAL
 * and returns its integer answer. Both log exceptions through LogErrBLL with the failing method.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.DAL.ZPPlan;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.ZPPlan
{
    public class ScanRecordBLL
    {
        BasicBLL<tb_ScanRecord> db = new BasicBLL<tb_ScanRecord>();

        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_ScanRecord md)
        {
            try
            {

                // Only BarCode and StationID are written; any other properties of md are not
                // stored.
                string str = "insert into tb_ScanRecord (BarCode,StationID) values (@BarCode,@StationID)";
                // Values go in as VarChar parameters, so barcode text is never spliced into the
                // SQL string.
                SqlParameter[] parameters =
                {
                    new SqlParameter("@BarCode", SqlDbType.VarChar){Value=md.BarCode},
                    new SqlParameter("@StationID", SqlDbType.VarChar){Value=md.StationID}
                };

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, str, parameters);
                
                // true means only that no exception occurred; the affected row count is not
                // checked.
                return true;
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        ScanRecordDAL da = new ScanRecordDAL();
        /// <summary>
        /// 是否已扫描部件
        /// </summary>
        /// <param name="barcode"></param>
        /// <param name="stationID"></param>
        public int IsScan(string barcode, string stationID)
        {
            try
            {
                return da.IsScan(barcode, stationID);
            }
            catch (Exception se)
            {
                LogErrBLL.AddInfo(se.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // On error the result is 1, so callers cannot tell a failed lookup from a DAL
                // answer of 1.
                return 1;
            }
        }
    }
}
