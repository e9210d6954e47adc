/*
 * Reads maintenance record details for one maintenance plan, joining each tb_KeepRecord row to its
 * plan's device and level and to the item and version it was checked against.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.Keep
{
    /// <summary>
    /// 保养记录DAL
    /// </summary>
    public class KeepRecordDAL
    {
        /// <summary>
        /// 根据保养计划ID检索表
        /// </summary>
        /// <param name="KeepPlanID"></param>
        /// <returns></returns>
        public DataTable SearhByKeepPlanID(string KeepPlanID)
        {
            try
            {
                // Left joins keep every record of the plan even when a linked plan, device, level,
                // item or version row is missing; those columns then come back null.
                string sql = @"SELECT l.KeepLevel,d.DeviceName,i.KeepItems,r.result,kv.Version FROM [dbo].[tb_KeepRecord] r
                            left join tb_KeepPlan p on r.KeepPlanID = p.ID
                            left join tb_Device d on p.DeviceID =d.DeviceID
                            left join tb_KeepLevel l on p.KeepLevelID =l.ID
                            left join tb_KeepItemsVersion v on r.KeepItemsVersionID = v.id
                            left join tb_KeepItems i on v.KeepItemsID=i.ID
                            left join tb_KeepVersion kv on v.VersionID = kv.id
                            where r.KeepPlanID =@KeepPlanID";
            
                SqlParameter[] para =
                    {
                        new SqlParameter("@KeepPlanID",SqlDbType.VarChar) {Value=KeepPlanID }
                    };


                return SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.Text, sql, para).Tables[0];
            }
            catch (Exception ex)
            {
                // On any error the exception is logged and null is returned, so callers must tell
                // null apart from an empty table.
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
    }
}
