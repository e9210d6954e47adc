/*
 * Offers six read-only queries for two stock-in flows, A and B: plain lists, each flow's matching
 * records in the other flow, and details. Every method takes no input, creates a fresh StockInDAL
 * and returns its DataTable as is. On any exception it logs the error and returns null, so callers
 * must check for null before reading rows.
 */
using MESClassLibrary.DAL.painting;
using System;
using System.Data;

namespace MESClassLibrary.BLL.Painting
{
    public class StockInBLL
    {
        /// <summary>
        /// A流程查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoA()
        {
            // No filter is passed, so which rows come back depends entirely on the DAL query.
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoA();
            }
            catch (Exception ex)
            {
                // GetCurrentMethod is evaluated inside SearchInfoA, so the log names this method.
                // The null that follows is the only failure signal the caller sees.
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// B流程查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoB()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoB();
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// A流程对应B查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoBByA()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                // This class holds no pairing logic; the result is whatever the DAL's matching
                // query returns.
                return da.SearchInfoBByA();
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// B流程对应A查询
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoAByB()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchInfoAByB();
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }



        /// <summary>
        /// A流程详情
        /// </summary>
        /// <returns></returns>
        public DataTable SearchDetailA()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                // Detail queries follow the same pattern, so a null here can come from a caught
                // exception rather than from the query itself.
                return da.SearchDetailA();
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// B流程详情
        /// </summary>
        /// <returns></returns>
        public DataTable SearchDetailB()
        {
            StockInDAL da = new StockInDAL();
            try
            {
                return da.SearchDetailB();
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}
