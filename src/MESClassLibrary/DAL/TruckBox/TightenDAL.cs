/*
 * Writes one tightening result row into tb_TightenInfo. The row holds a barcode, an overall IsOK,
 * seven per-position IsOK flags, and seven torque and seven angle readings. All of these are
 * copied from a tb_TightenInfo model into 23 positional SQL parameters and sent through SqlHelper
 * in one INSERT. The method returns true when the statement runs without an exception. On any
 * failure it logs through LogErrBLL and returns false.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Reflection;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.DAL.TruckBox
{
    public class TightenDAL
    {
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(MESClassLibrary.EFModel.tb_TightenInfo md)
        {
            try
            {
                // The column list and the VALUES list must stay the same length and in the same
                // order. SQL matches them by position, not by name, so a swapped pair would store
                // torque as angle without any error.
                string strSql = @"insert into tb_TightenInfo(BarCode
                              ,[IsOK]
                              ,[IsOK1]
                              ,[IsOK2]
                              ,[IsOK3]
                              ,[IsOK4]
                              ,[IsOK5]
                              ,[IsOK6]
                              ,[IsOK7]
                              ,[Torque1]
                              ,[Torque2]
                              ,[Torque3]
                              ,[Torque4]
                              ,[Torque5]
                              ,[Torque6]
                              ,[Torque7]
                              ,[Angle1]
                              ,[Angle2]
                              ,[Angle3]
                              ,[Angle4]
                              ,[Angle5]
                              ,[Angle6]
                              ,[Angle7])
                            values(@BarCode
                              ,@IsOK
                              ,@IsOK1
                              ,@IsOK2
                              ,@IsOK3
                              ,@IsOK4
                              ,@IsOK5
                              ,@IsOK6
                              ,@IsOK7
                              ,@Torque1
                              ,@Torque2
                              ,@Torque3
                              ,@Torque4
                              ,@Torque5
                              ,@Torque6
                              ,@Torque7
                              ,@Angle1
                              ,@Angle2
                              ,@Angle3
                              ,@Angle4
                              ,@Angle5
                              ,@Angle6
                              ,@Angle7)
                            ";
                // The array layout is fixed: index 0 is the barcode, 1 to 8 are IsOK then IsOK1 to
                // IsOK7, 9 to 15 are Torque1 to Torque7, and 16 to 22 are Angle1 to Angle7. For
                // example, Torque3 sits at 9 + 2 = 11. SqlDbType.Float is SQL Server's 8-byte
                // float, so double readings keep their precision.
                SqlParameter[] parameters = {
					new SqlParameter("@BarCode", SqlDbType.VarChar),
                    new SqlParameter("@IsOK", SqlDbType.Int),
                    new SqlParameter("@IsOK1", SqlDbType.Int),
                    new SqlParameter("@IsOK2", SqlDbType.Int),
                    new SqlParameter("@IsOK3", SqlDbType.Int),
                    new SqlParameter("@IsOK4", SqlDbType.Int),
                    new SqlParameter("@IsOK5", SqlDbType.Int),
                    new SqlParameter("@IsOK6", SqlDbType.Int),
                    new SqlParameter("@IsOK7", SqlDbType.Int),
                    new SqlParameter("@Torque1", SqlDbType.Float),
                    new SqlParameter("@Torque2", SqlDbType.Float),
                    new SqlParameter("@Torque3", SqlDbType.Float),
                    new SqlParameter("@Torque4", SqlDbType.Float),
                    new SqlParameter("@Torque5", SqlDbType.Float),
                    new SqlParameter("@Torque6", SqlDbType.Float),
                    new SqlParameter("@Torque7", SqlDbType.Float),
                    new SqlParameter("@Angle1", SqlDbType.Float),
                    new SqlParameter("@Angle2", SqlDbType.Float),
                    new SqlParameter("@Angle3", SqlDbType.Float),
                    new SqlParameter("@Angle4", SqlDbType.Float),
                    new SqlParameter("@Angle5", SqlDbType.Float),
                    new SqlParameter("@Angle6", SqlDbType.Float),
                    new SqlParameter("@Angle7", SqlDbType.Float),
                                     };

                // Each assignment must use the index given by the layout above. Inserting a new
                // column anywhere but the end shifts every later index.
                parameters[0].Value = md.BarCode;
                parameters[1].Value = md.IsOK;
                parameters[2].Value = md.IsOK1;
                parameters[3].Value = md.IsOK2;
                parameters[4].Value = md.IsOK3;
                parameters[5].Value = md.IsOK4;
                parameters[6].Value = md.IsOK5;
                parameters[7].Value = md.IsOK6;
                parameters[8].Value = md.IsOK7;
                parameters[9].Value = md.Torque1;
                parameters[10].Value = md.Torque2;
                parameters[11].Value = md.Torque3;
                parameters[12].Value = md.Torque4;
                parameters[13].Value = md.Torque5;
                parameters[14].Value = md.Torque6;
                parameters[15].Value = md.Torque7;
                parameters[16].Value = md.Angle1;
                parameters[17].Value = md.Angle2;
                parameters[18].Value = md.Angle3;
                parameters[19].Value = md.Angle4;
                parameters[20].Value = md.Angle5;
                parameters[21].Value = md.Angle6;
                parameters[22].Value = md.Angle7;

                // The number of rows inserted is not checked. Any SQL error, such as a type or
                // length mismatch, surfaces as an exception and ends in the catch.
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
