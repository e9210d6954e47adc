/*
 * Manages machine records through a generic BasicBLL over tb_Machine and returns booleans,
 * entities or JSON strings. Add and update refuse a MachineNo already used by another MachineID.
 * List queries load the whole table and filter or page it in memory. Most methods catch exceptions
 * and return false, null or an empty string, and only some of them log through LogErrBLL.
 * SearchInfoAll has no handler, so its errors reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.EFModel;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.Model;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class MachineBLL
    {
        /// <summary>
        /// Shared data-access helper, built once per instance in the constructor.
        /// </summary>
        private BasicBLL<tb_Machine> machineBll;

        public MachineBLL()
        {
            machineBll = new BasicBLL<tb_Machine>();
        }

        /// <summary>
        /// 添加设备
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Machine md)
        {
            try
            {
                // A machine number held by a row with another MachineID blocks the add and returns
                // false. A null search result skips the check.
                List<tb_Machine> lstMes = machineBll.SearchInfoByKey("MachineNo", md.MachineNo);
                if (lstMes != null)
                {
                    if (lstMes.Where(p => p.MachineID != md.MachineID).Count() > 0)
                    {
                        return false;
                    }
                }
                return machineBll.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 编辑设备
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Machine md)
        {
            try
            {
                // The whole table is scanned for the same MachineNo under a different MachineID,
                // so the record being edited never conflicts with itself.
                List<tb_Machine> oldData = machineBll.SearchAllInfo().ToList();
                List<tb_Machine> nowData = oldData.Where(p => p.MachineNo == md.MachineNo && p.MachineID != md.MachineID).ToList();
                if (nowData.Count > 0)
                {
                    return false;
                }

                string[] noFields = new string[] { "MachineNo", "Remark" };
                return machineBll.UpdateInfo(md, noFields);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 删除设备
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Machine md)
        {
            try
            {
                // Returns the result of BasicBLL.DelInfo; an exception is logged and reported as
                // false.
                return machineBll.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 自定义查名
        /// </summary>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string machineNo)
        {
            // There is no try/catch here, unlike the other methods. A non-numeric page or
            // pagesize, or a row with a null MachineNo met by the filter, throws straight to the
            // caller.
            string strData = "";
            int RowCount = 0;//总记录数

            List<tb_Machine> myData = machineBll.SearchAllInfo();
            if (!string.IsNullOrEmpty(machineNo))
            {
                // Substring match on MachineNo; an empty machineNo skips filtering entirely.
                myData = myData.Where(p => p.MachineNo.Contains(machineNo)).ToList();
            }
            // No match yields an empty string, not JSON with zero rows.
            if (myData.Count > 0)
            {
                RowCount = myData.Count;
                // Paging is 1-based: page 2 with pagesize 15 gives index 15 and rows 16 to 30.
                // total keeps the count from before paging, and the tb_Machine entities are
                // serialized as they are, with no mapping.
                int index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                myData = myData.Skip(index).Take(Convert.ToInt32(pagesize)).ToList();
                strData = JSONTools.ScriptSerialize(new JsonDataModel<tb_Machine>()
                { total = RowCount.ToString(), rows = myData }); ;
            }

            return strData;
        }

        /// <summary>
        /// 所有设备
        /// </summary>
        /// <returns></returns>
        public List<tb_Machine> SearchAll()
        {
            try
            {
                // An exception returns null without logging, so callers must handle null as well
                // as an empty list.
                List<tb_Machine> lstControlMeaning = machineBll.SearchAllInfo().ToList();
                return lstControlMeaning;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 根据ID查数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Machine SearchInfoByID(string id)
        {
            try
            {
                // On an exception the error is logged and null is returned, so callers should be
                // ready for null.
                tb_Machine mesType = machineBll.SearchInfoByID(id);
                return mesType;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 下拉框使用
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string strData = "";
                // Returns all machines unfiltered. An exception is swallowed without logging and
                // gives an empty string.
                List<tb_Machine> list = machineBll.SearchAllInfo().ToList();
                strData = JSONTools.ScriptSerialize(list);
                return strData;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
    }
}
