/*
 * Calls the stored procedure proc_BarCodeSearch with a barcode and a time range and returns its
 * first result table, or null after logging any error.
 */
using MESClassLibrary.BLL.Log;
using System;
using System.Data;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.DAL.TruckBox
{
    public class RetrospectSearchDal
    {
        /// <summary>
        /// 条码追溯查询
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns>table</returns>
        public DataTable SearchInfo(string barCode, string startTime, string endTime)
        {
            try
            {
                parma table = new parma()
                {
                    barCode = barCode,
                    startTime = startTime,
                    endTime = endTime
                };

                // The three filter values are packed into a parma object and handed to
                // SqlHelper.ModelToParameterList to become the procedure's parameters; the times
                // are passed as strings without parsing.
                DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.GetConnSting(), CommandType.StoredProcedure, "proc_BarCodeSearch", SqlHelper.ModelToParameterList(table).ToArray()).Tables[0];

                return dt;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;                
            }
        }


        /// <summary>
        /// Carrier for the procedure inputs, used only to build the parameter list above.
        /// </summary>
        public class parma
        {
            public string barCode { get; set; }
            public string startTime { get; set; }
            public string endTime { get; set; }
        }
    }  

}
