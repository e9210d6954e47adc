/*
 * Reads and writes address entries in tb_Address_tx. Reads go through BasicBLL with LINQ filters,
 * while value updates use a parameterized SQL statement through SqlHelper. Most methods log
 * failures and return null or false; GetTimeValue has no catch and lets errors reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using MESClassLibrary.DAL;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.TruckBox
{
    public class AddressBLL
    {
        BasicBLL<tb_Address_tx> db = new BasicBLL<tb_Address_tx>();

        #region 根据位置信息，读写标志位获取地址List
        public List<tb_Address_tx> SearchInfo(string location, int flag)
        {
            try
            {
                // Location must equal the argument exactly, and Flag must equal the given flag.
                return db.SearchAllInfo().Where(p => p.Location.Equals(location) && p.Flag == flag).ToList();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion

        #region 根据地址编号更改使用值
        public bool UpdateValue(string address, string value)
        {
            bool resultb = false;
            try
            {
                // Every row with the given Address gets the new RealValue.
                string sqlStr = "update tb_Address_tx set RealValue=@RealValue where Address=@Address";
                SqlParameter[] param =
                {
                    new SqlParameter("@RealValue", value ?? string.Empty),
                    new SqlParameter("@Address", address ?? string.Empty)
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sqlStr, param);

                // The method returns true even when no row matched the address.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return resultb;
            }
        }
        #endregion

        #region 获取状态已经完成
        public List<tb_Address_tx> GetDoneValue()
        {
            try
            {
                // Only the rows with the fixed IDs 59 and 60 are returned.
                return db.SearchAllInfo().Where(p => p.ID.Equals(59) || p.ID.Equals(60)).ToList();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());

                return null;
            }
        }
        #endregion

        #region 根据地址ID得时间值
        public string GetTimeValue(int id)
        {
            string resultStr = "";
            // This method has no try/catch, so a read failure throws to the caller instead of
            // returning a default.
            List<tb_Address_tx> li = db.SearchAllInfo().Where(p => p.ID.Equals(id)).ToList();
            if (li.Any())
            {
                foreach (var v in li)
                {
                    // If several rows shared the ID, the last one's RealValue would win; with no
                    // row the result stays an empty string.
                    resultStr = v.RealValue;
                }
            }
            return resultStr;
        }
        #endregion
    }
}
