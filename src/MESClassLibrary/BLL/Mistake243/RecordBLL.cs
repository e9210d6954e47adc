/*
 * Forwards scan-record work to RecordDAL: lookups by first and second serial, counts per part and
 * batch, box lookups and totals, and state and per-box record queries. It also adds records,
 * updates their box data and deletes them. Two styles sit side by side. The four Get...LM methods
 * reuse the _recordDAL field and let exceptions reach the caller. Every other method builds a new
 * RecordDAL per call, logs any exception through LogErrBLL and returns null or false instead.
 */
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.BLL.Mistake243
{
    public class RecordBLL
    {
        /// <summary>
        /// Used only by the four Get...LM methods below; the remaining methods create their own
        /// RecordDAL.
        /// </summary>
        private DAL.Mistake243.RecordDAL _recordDAL = new DAL.Mistake243.RecordDAL();

        public DataTable GetX243FL_LM()
        {
            // No try/catch: an exception from the DAL propagates to the caller, unlike the logged
            // null of the methods further down. The same holds for the other three Get...LM
            // methods.
            return _recordDAL.GetX243FL_LM();
        }

        public DataTable GetX243HL_LM()
        {
            return _recordDAL.GetX243HL_LM();
        }

        public DataTable GetX243FR_LM()
        {
            return _recordDAL.GetX243FR_LM();
        }

        public DataTable GetX243HRH_LM()
        {
            return _recordDAL.GetX243HRH_LM();
        }

        #region 根据序列号一查询是否扫描过该零件
        /// <summary>
        ///  根据序列号一查询是否扫描过该零件
        /// </summary>
        /// <param name="PartNo">序列号一</param> 
        /// <returns></returns>
        public DataTable SearchByPartNo1(string PartNo)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // Whether the part was scanned is read from the returned rows by the caller; null
                // means the query failed.
                return da.SearchByPartNo1(PartNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 添加信息
        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool AddInfo(RecordModel md)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // false is returned both when the DAL reports failure and after a logged
                // exception.
                return da.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 查询计数
        /// <summary>
        ///  查询计数且必须在同一批次
        /// </summary>
        /// <param name="part">部件号</param> 
        /// <returns></returns>
        public DataTable GetCount(string part,string batch)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // part and batch are both passed, so the count covers one part within one batch
                // only.
                return da.GetCount(part,batch);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据序列号二查询信息
        /// <summary>
        ///  查询信息
        /// </summary>
        /// <param name="partno">序列号二</param>
        /// <returns></returns>
        public DataTable SearchByPartNo2(string partno)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // Looked up by the second serial; null only after a logged exception.
                return da.SearchByPartNo2(partno);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据部件号查询包装箱号
        /// <summary>
        ///  查询信息
        /// </summary>
        /// <param name="part">部件号</param>
        /// <returns></returns>
        public DataTable SearchBoxByPart(string part)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                return da.SearchBoxByPart(part);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 根据包装箱查询实际总数
        /// <summary>
        ///  根据包装箱查询实际总数
        /// </summary>
        /// <param name="boxNo">包装箱</param>
        /// <returns></returns>
        public DataTable SearchCountByBox(string boxNo)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // Returns the DAL table for boxNo; null after a logged exception, so a failed
                // query is not mistaken for an empty box.
                return da.SearchCountByBox(boxNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        #region 更新包装箱信息
        /// <summary>
        ///  更新包装箱信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool updateBoxInfo(RecordModel md)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // Which box fields are written is up to RecordDAL.updateBoxInfo; this wrapper only
                // relays the outcome.
                return da.updateBoxInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        #region 删除信息
        /// <summary>
        ///  删除信息
        /// </summary>
        /// <param name="md">实体</param>
        /// <returns></returns>
        public bool DelInfo(RecordModel md)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // As with the other writes, false also results from a caught exception.
                return da.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion

        public DataTable SearchState(int type1, int type2, int type3)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                // The three ints go to the DAL in order and unchanged; no range check is done
                // here.
                return da.SearchState(type1, type2, type3);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 查询包装箱对应的过站记录
        /// </summary>
        /// <param name="boxNo">包装箱</param>
        /// <returns></returns>
        public DataTable GetRecord(string boxNo)
        {
            MESClassLibrary.DAL.Mistake243.RecordDAL da = new DAL.Mistake243.RecordDAL();
            try
            {
                return da.GetRecord(boxNo);
            }
            catch (Exception ex)
            {

                // MethodBase.GetCurrentMethod is the same static method the other catches reach
                // through MethodInfo, so the log entry records this method either way.
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }


}
