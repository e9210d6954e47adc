/*
 * Lookups used to check a part against a device: whether a device is mapped to a part, which route
 * cards exist for a part on a device, and what a part is called. Unlike the other data classes,
 * this one keeps no table-name field, and each query writes the database prefix from
 * SystemParameter inline. Every method runs a parameterized select through SqlHelper and returns
 * the first result table. On any exception it logs through LogErrBLL and returns null, so an empty
 * table means no match while null means the query failed.
 */
using System;
using System.Linq;
using MESClassLibrary.DataBase;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using System.Reflection;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.DAL.Mistake247
{
   public class MistakeDAL
    {
       #region 类注释

       /*--------------------------------------------------------------\

      方法名称：IsMath

      方法描述：验证是否有该零件

      -------------------------------------------------------------*/
       #endregion
       public DataTable IsMath(string DeviceNo, string PartNo)
       {
           try
           {
               // Returns the T_UserDevice rows for DeviceNo only when that device also appears in
               // t_partAndStationMap for PartNo. An empty table means either the device is not
               // mapped to the part or it has no T_UserDevice row. Parameters bind by name, so
               // their order in the array can differ from the SQL.
               string sql = @"select * from " + SystemParameter.M_IMES_Database + @".dbo.T_UserDevice where DeviceNo in ( select DeviceNo from " + SystemParameter.M_IMES_Database + @".dbo.t_partAndStationMap where PartNo=@PartNo)  and DeviceNo= @DeviceNo ";
               //参数定义
               SqlParameter[] paras = new SqlParameter[] 
                {
                    //定义参数
                    new SqlParameter("@DeviceNo", SqlDbType.VarChar),
                    new SqlParameter("@PartNo", SqlDbType.VarChar)
                    
                };
               //赋值
               paras[0].Value = DeviceNo;
               paras[1].Value = PartNo;
               //执行查询操作
               return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, paras).Tables[0];
           }
           catch (Exception ex)
           {
               LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
               return null;
           }
       }

       /// <summary>
       /// 根据零件编号和设备编号查询路线卡
       /// </summary>
       /// <param name="PartNo">零件编号</param>
       /// <param name="deviceNo">设备编号</param>
       /// <returns></returns>
       public DataTable SearchByNo(string PartNo,  string deviceNo)
       {
           try
           {
               // Rows come back ordered by StartDate ascending, so row 0 is the earliest route
               // card for this part and device.
               string sql = @"select  * from "+SystemParameter.M_IMES_Database+ @".dbo.T_RouteCard where PartNo=@PartNo and deviceNo= @deviceNo  order by StartDate  ";
               //参数定义
               SqlParameter[] paras = new SqlParameter[] 
                {
                    //定义参数
                    new SqlParameter("@PartNo", SqlDbType.VarChar),
                    new SqlParameter("@deviceNo", SqlDbType.VarChar)
                };
               //赋值
               paras[0].Value = PartNo;
               paras[1].Value = deviceNo;
               //执行查询操作
               return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, paras).Tables[0];
           }
           catch (Exception ex)
           {
               LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
               return null;
           }
       }

       /// <summary>
       /// 根据零件编号查询零件名称
       /// </summary>
       /// <param name="PartNo">零件编号</param>
       /// <returns>DataTable</returns>
       public DataTable SearchPartName(string PartNo)
       {
           try
           {
               // Only PartNo and PartName are selected. A part number with no T_PartInfo row gives
               // an empty table, not null.
               string sql = @"select PartNo,PartName from " + SystemParameter.M_IMES_Database + @".dbo.T_PartInfo where PartNo=@PartNo";

               //参数定义
               SqlParameter[] paras = new SqlParameter[] 
                {
                    //定义参数
                    new SqlParameter("@PartNo", SqlDbType.VarChar),                    
                };
               //赋值
               paras[0].Value = PartNo;

               //执行查询操作
               return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, paras).Tables[0];
           }
           catch (Exception ex)
           {
               LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
               return null;
           }
       }
    }
}
