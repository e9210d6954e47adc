/*
 * Inserts one row into tb_Inspection_tx holding a barcode and its IsOK result. The row is built
 * from an EF model object but written through SqlHelper with plain parameterized SQL. The method
 * returns true when the statement runs without an exception. Otherwise it logs the error through
 * LogErrBLL and returns false.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.TruckBox
{
    public class InspectionDAL
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(MESClassLibrary.EFModel.tb_Inspection_tx md)
        {
            try
            {
                string strSql = @"insert into tb_Inspection_tx(BarCode,IsOK) values(@BarCode,@IsOK)";

                SqlParameter[] parameters = {
					new SqlParameter("@BarCode", SqlDbType.VarChar),
                    new SqlParameter("@IsOK", SqlDbType.Int),
                                     };

                parameters[0].Value = md.BarCode;
                // Sent as a SQL int; whatever integer value md.IsOK holds is stored as is.
                parameters[1].Value = md.IsOK;

                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, strSql, parameters);

                return true;
            }
            catch (Exception ex)
            {
                MESClassLibrary.BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
    }
}
