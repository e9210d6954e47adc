/*
 * Business-layer access to barcode records in tb_ZPRecord. It adds records, looks them up by
 * barcode, plan, stock number and batch, and updates print, bad and box state. Every method except
 * AddInfo passes its work to one ZPRecordDAL held for the life of the object, while AddInfo writes
 * through SqlHelper directly. Each method catches exceptions, logs them via LogErrBLL, and returns
 * false for writes or null for DataTable queries, so a null result means an error rather than no
 * rows.
 */
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.ZPPlan;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq.Expressions;
using System.Reflection;
using MESClassLibrary.DAL;
namespace MESClassLibrary.BLL.ZPPlan
{
    public class ZPRecordBLL
    {
        /// <summary>
        /// Shared by all calls on this instance; the methods below do not create their own.
        /// </summary>
        ZPRecordDAL da = new ZPRecordDAL();

        public bool AddInfo(tb_ZPRecord md)
        {
            try
            {
                // Only OneBarCode and PlanID are inserted; other fields of md are not written.
                // Both values go in as VarChar parameters rather than being placed in the SQL
                // text.
                var sql = @"insert into tb_ZPRecord (OneBarCode,PlanID) values (@OneBarCode,@PlanID)";
                SqlParameter[] para = new SqlParameter[] { 
                new SqlParameter("@OneBarCode",SqlDbType.VarChar){Value= md.OneBarCode},
                new SqlParameter("@PlanID",SqlDbType.VarChar){Value= md.PlanID}
                };
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, para);
                // Returns true whenever the statement runs without throwing, whatever number of
                // rows it affects.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return false;
            }
        }

        public bool AddZcInfo(tb_ZPRecord md)
        {
            try
            {
                return da.AddZcInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        public DataTable SearchInfo(string barCode)
        {
            try
            {
                return da.SearchInfo(barCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        public DataTable SearchZcInfo(string batchNo)
        {
            try
            {
                return da.SearchZcInfo(batchNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable SearchInfobyone(string barCode)
        {
            try
            {
                return da.SearchInfobyOne(barCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        public DataTable SearchPrint(string planID)
        {
            try
            {
                return da.SearchPrint(planID);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        /// <summary>
        /// One of two SearchBarCode overloads: this one searches by stock number and batch, the one
        /// further down by a single barcode.
        /// </summary>
        public DataTable SearchBarCode(string stockNo, string batch)
        {
            try
            {
                return da.SearchBarCode(stockNo, batch);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public bool UpdatePrint(ZPRecordModel md)
        {
            try
            {
                // UpdatePrint in this layer calls ZPRecordDAL.UpdatePrintOK; the method names
                // differ between the two layers.
                return da.UpdatePrintOK(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public bool UpdateBad(ZPRecordModel md)
        {
            try
            {
                return da.UpdateBad(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return false;
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public DataTable SearchBarCode(string barCode)
        {
            try
            {
                return da.SearchBarCode(barCode);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }
        /// <summary>
        /// Takes a ZPRecordModel, unlike AddInfo and AddZcInfo, which take tb_ZPRecord.
        /// </summary>
        public bool AddBudaInfo(ZPRecordModel md)
        {
            try
            {
                return da.AddBudaInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 查询
        /// </summary>
        public DataTable GetCountByPartNo(string partNo)
        {
            try
            {
                return da.GetCountByPartNo(partNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return null;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public bool UpdateBox(string partNo, string boxNo)
        {
            try
            {
                // partNo and boxNo are passed through unchanged; false covers both a failure
                // result from the DAL and an exception.
                return da.UpdateBox(partNo, boxNo);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());

                return false;
            }
        }

    }
}
