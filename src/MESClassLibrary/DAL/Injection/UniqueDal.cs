/*
 * Issues serial numbers from the p_GetBillNo procedure and turns them into barcodes that are
 * reserved by inserting them into tb_BarCodeUnique. The two barcode builders key the counter by
 * stock or part number plus batch and write the result. On a duplicate-key error they call
 * themselves again to draw the next number. Other exceptions propagate to the caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.Injection
{
    public class UniqueDal
    {
        /// <summary>
        /// 生成流水号
        /// </summary>
        /// <returns></returns>
        public string GetBillNo(string type, int len)
        {
            string sql = "exec p_GetBillNo @type";
            SqlParameter[] parameters = new SqlParameter[1];
            parameters[0] = new SqlParameter("@type", SqlDbType.VarChar);
            parameters[0].Value = type ?? string.Empty;
            DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters).Tables[0];
            // The first row's value column holds the number: 7 padded to length 4 gives 0007,
            // while a number already longer than len stays unpadded.
            return Convert.ToInt32(dt.Rows[0]["value"]).ToString().PadLeft(len, '0');
        }

        /// <summary>
        /// 获取时间砖形式的流水序列
        /// </summary>
        /// <param name="stockNo">库存编码</param>
        /// <param name="batch">批次</param>
        /// <returns>库存编码+批次+4位流水</returns>       
        public string GetSjBarCodeSerialNo(string stockNo, string batch)
        {
            // Example: stock A1, batch B2 and counter 12 give A1B20012, with no separators.
            string uniqueKey = GetBillNo(stockNo + batch, 4);
            string serial = stockNo + batch + uniqueKey;
            try
            {
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@OneBarCode", SqlDbType.VarChar);
                parameters[0].Value = serial;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, " insert into tb_BarCodeUnique(OneBarCode) values(@OneBarCode)", parameters);
                return serial;
            }
            catch (SqlException ex) when (ex.Number == 2627 || ex.Number == 2601)
            {
                return GetSjBarCodeSerialNo(stockNo, batch);
            }
        }


        /// <summary>
        /// 获取注塑包装流水码 
        /// </summary>
        /// <param name="partNo">零件编号</param>
        /// <param name="batch">批次号</param>
        /// <param name="packageSize">包装数量</param>
        /// <returns>零件号.批次号.包装数量.4位流水</returns>
        public string GetPackageSerialNo(string partNo, string batch, string packageSize)
        {
            // Sizes shorter than three characters are zero-padded, so 24 becomes 024 and counter 5
            // yields P1.B2.024.0005.
            if (packageSize.Length < 3)
            {
                packageSize = packageSize.PadLeft(3, '0');
            }
            string uniqueKey = GetBillNo(partNo + batch, 4);
            string serial =partNo+"."+batch+"."+ packageSize +"." + uniqueKey;
            try
            {
                SqlParameter[] parameters = new SqlParameter[1];
                parameters[0] = new SqlParameter("@OneBarCode", SqlDbType.VarChar);
                parameters[0].Value = serial;
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, " insert into tb_BarCodeUnique(OneBarCode) values(@OneBarCode)", parameters);
                return serial;
            }
            catch (SqlException ex) when (ex.Number == 2627 || ex.Number == 2601)
            {
                return GetPackageSerialNo(partNo,batch,packageSize);
            }
        }
    }
}
