/*
 * Inserts one row into tb_PartRecord from a PartRecordModel. It returns true on success, and false
 * after logging any exception through LogErrBLL.
 */
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;

namespace MESClassLibrary.DAL.ExchangeCenter
{
    public class PartRecordDAL
    {
        /// <summary>
        /// 保存信息
        /// </summary>
        public bool AddInfo(PartRecordModel md)
        {
            try
            {
                // The four columns, the four placeholders and the four parameters below must stay
                // in step. Adding a field means changing all three, plus the array size.
                string sql = "insert into tb_PartRecord (ID,PartNo,TaskID,CommandType) values(@ID,@PartNo,@TaskID,@CommandType)";

                #region 参数定义
                SqlParameter[] parm = new SqlParameter[4];
                parm[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                // Values go in unchanged, so a null field leaves its parameter without a value;
                // the insert then fails and the method returns false.
                parm[0].Value = md.ID;
                parm[1] = new SqlParameter("@PartNo", SqlDbType.VarChar);
                parm[1].Value = md.PartNo;
                parm[2] = new SqlParameter("@TaskID", SqlDbType.VarChar);
                parm[2].Value = md.TaskID;
                parm[3] = new SqlParameter("@CommandType", SqlDbType.VarChar);
                parm[3].Value = md.CommandType;

                #endregion
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parm);
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
