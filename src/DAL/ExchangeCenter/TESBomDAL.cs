/*
 * Stores one parent-to-component structure row in the BOM table through a single parameterized
 * INSERT built from a TESBomModel. The statement names 25 columns and 25 matching parameters in
 * the same order. AddInfo fills the parameter array by index from the model and then hands it to
 * SqlHelper. Every value is bound as VarChar, including quantities, percentages and CreateTime, so
 * SQL Server converts the text to each column's type on insert. Any exception is logged through
 * LogErrBLL and reported to the caller as false rather than thrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model;
using MESClassLibrary;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.ExchangeCenter
{
    public class TESBomDAL
    {
        /// <summary>
        /// This is a static, writable field, so reassigning it redirects inserts from every
        /// TESBomDAL instance to another table.
        /// </summary>
        public static string TableName = "t_mes08_tes_bom";

        /// <summary>
        /// 添加一条信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(TESBomModel md)
        {
            try
            {
                string sql = "";
                SqlParameter[] parameters = null;
                // Each column and parameter piece carries its own trailing comma. The last
                // entries, Site and @Site, must stay without one, or the statement will not parse.
                sql = "INSERT INTO  "+TableName+
                      "(" +
                      "ParentPart,"+
                      "ComponentPart,"+
                      "Reference,"+
                      "StartEffective,"+
                      "QuantityPer,"+
                      "StructureType,"+
                      "EndEffective,"+
                      "Remarks,"+
                      "Scrap,"+
                      "LeadTimeOffset,"+
                      "Operation,"+
                      "SequenceNumber,"+
                      "FporecastPercent,"+
                      "OptionGroup,"+
                      "Process,"+
                      "GUID,"+
                      "UID,"+
                      "CreateUser,"+
                      "CreateTime,"+
                      "Remark,"+
                      "TaskID,"+
                      "CommandType,"+
                      "DataID,"+
                      "Domain,"+
                      "Site"+
                      ") " +
                      "VALUES " +
                      "(" +
                      "@ParentPart," +
                      "@ComponentPart," +
                      "@Reference," +
                      "@StartEffective," +
                      "@QuantityPer," +
                      "@StructureType," +
                      "@EndEffective," +
                      "@Remarks," +
                      "@Scrap," +
                      "@LeadTimeOffset," +
                      "@Operation," +
                      "@SequenceNumber," +
                      "@FporecastPercent," +
                      "@OptionGroup," +
                      "@Process," +
                      "@GUID," +
                      "@UID," +
                      "@CreateUser," +
                      "@CreateTime," +
                      "@Remark," +
                      "@TaskID," +
                      "@CommandType," +
                      "@DataID," +
                      "@Domain," +
                      "@Site" +
                      ")";
                // There are 25 parameters, at indices 0 to 24. The value assignments below depend
                // on this exact order, so inserting a parameter in the middle shifts every later
                // index.
                parameters = new SqlParameter[]{ 
					    new SqlParameter("@ParentPart", SqlDbType.VarChar),
						new SqlParameter("@ComponentPart", SqlDbType.VarChar),
                        new SqlParameter("@Reference", SqlDbType.VarChar),
                        new SqlParameter("@StartEffective", SqlDbType.VarChar),
                        new SqlParameter("@QuantityPer", SqlDbType.VarChar),
                        new SqlParameter("@StructureType", SqlDbType.VarChar),
                        new SqlParameter("@EndEffective", SqlDbType.VarChar),
                        new SqlParameter("@Remarks", SqlDbType.VarChar),
                        new SqlParameter("@Scrap", SqlDbType.VarChar),
					    new SqlParameter("@LeadTimeOffset", SqlDbType.VarChar),
						new SqlParameter("@Operation", SqlDbType.VarChar),
                        new SqlParameter("@SequenceNumber", SqlDbType.VarChar),
                        new SqlParameter("@FporecastPercent", SqlDbType.VarChar),
                        new SqlParameter("@OptionGroup", SqlDbType.VarChar),
                        new SqlParameter("@Process", SqlDbType.VarChar),
                        new SqlParameter("@GUID", SqlDbType.VarChar),
                        new SqlParameter("@UID", SqlDbType.VarChar),
                        new SqlParameter("@CreateUser", SqlDbType.VarChar),
                        new SqlParameter("@CreateTime", SqlDbType.VarChar),
					    new SqlParameter("@Remark", SqlDbType.VarChar),
						new SqlParameter("@TaskID", SqlDbType.VarChar),
                        new SqlParameter("@CommandType", SqlDbType.VarChar),
                        new SqlParameter("@DataID", SqlDbType.VarChar),
                        new SqlParameter("@Domain", SqlDbType.VarChar),
                        new SqlParameter("@Site", SqlDbType.VarChar)
                        };
                // Each model property is copied as is, with no conversion or defaulting. The model
                // must already hold values that SQL Server can convert to the column types.
                parameters[0].Value = md.ParentPart;
                parameters[1].Value = md.ComponentPart;
                parameters[2].Value = md.Reference;
                parameters[3].Value = md.StartEffective;
                parameters[4].Value = md.QuantityPer;
                parameters[5].Value = md.StructureType;
                parameters[6].Value = md.EndEffective;
                parameters[7].Value =md.Remarks;
                parameters[8].Value = md.Scrap;
                parameters[9].Value = md.LeadTimeOffset;
                parameters[10].Value = md.Operation;
                parameters[11].Value = md.SequenceNumber;
                parameters[12].Value = md.FporecastPercent;
                parameters[13].Value = md.OptionGroup;
                parameters[14].Value = md.Process;
                // From index 15 (@GUID) onward the values are record keys and bookkeeping columns.
                // GUID and UID come straight from the model; nothing is generated here.
                parameters[15].Value = md.GUID;
                parameters[16].Value = md.UID;
                parameters[17].Value = md.CreateUser;
                parameters[18].Value = md.CreateTime;
                parameters[19].Value = md.Remark;
                parameters[20].Value = md.TaskID;
                // md.CommandType is the model's own property and has nothing to do with the
                // System.Data CommandType.Text passed to SqlHelper below.
                parameters[21].Value = md.CommandType;
                parameters[22].Value = md.DataID;
                parameters[23].Value = md.Domain;
                parameters[24].Value = md.Site;

                // The row count from ExecuteNonQuery is discarded, so success means only that no
                // exception was raised.
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, parameters);
                return true;
            }
            catch (Exception ex)
            {
                // The log entry holds the full exception text with its stack trace, while the
                // caller receives just false and must check it.
                LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }


    }
}
