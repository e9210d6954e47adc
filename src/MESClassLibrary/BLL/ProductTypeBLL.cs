/*
 * Manages product type records through the generic BasicBLL<tb_ProductType>, checks ProductTypeNo
 * for uniqueness before inserts and updates, and shapes query results as JSON for paged grids and
 * dropdowns. Add and update first look for another row with the same number but a different
 * ProductTypeID, and return false if one exists. Each method catches exceptions and returns false,
 * null or an empty string instead of throwing, and most of them also write the exception to
 * LogErrBLL.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class ProductTypeBLL
    {
        /// <summary>
        /// Generic data access for tb_ProductType, shared by all methods; despite the name dal, it
        /// is a BasicBLL.
        /// </summary>
        BasicBLL<tb_ProductType> dal = new BasicBLL<tb_ProductType>();

        /// <summary>
        /// 添加产品类型信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_ProductType md)
        {
            try
            {
                // Finds rows whose ProductTypeNo equals the new one; a null result skips the
                // duplicate check entirely.
                List<tb_ProductType> li = dal.SearchInfoByKey("ProductTypeNo", md.ProductTypeNo);
                if (li != null)
                {
                    // Rows with the same ProductTypeID are ignored, so only a different record
                    // holding the number blocks the insert, e.g. an existing P01 with ID 5 blocks
                    // adding P01 with ID 7.
                    if (li.Where(p => p.ProductTypeID != md.ProductTypeID).Count() > 0)
                    {
                        return false;
                    }
                }
                return dal.AddInfo(md);
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改产品类型信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_ProductType md)
        {
            try
            {
                var lis = dal.SearchAllInfo();
                // Filters all rows in memory and excludes the edited record by ID, so saving a
                // record with its own unchanged number still passes.
                var li = lis.Where(p => p.ProductTypeNo == md.ProductTypeNo && p.ProductTypeID != md.ProductTypeID).ToList();
                if (li.Count > 0)
                {
                    return false;
                }
                // These names are passed with md to the generic update; ProductTypeName is not
                // among them.
                string[] upl = new string[2];
                upl[0] = "ProductTypeNo";
                upl[1] = "IsClosed";
                return dal.UpdateInfo(md, upl);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除产品类型信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_ProductType md)
        {
            try
            {
                return dal.DelInfo(md);
            }
            catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查询所有信息
        /// </summary>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize)
        {
            try
            {
                string json = Tool.JsonErrMsg();
                int count = 0;
                // Both strings must parse as integers, or Convert throws and the method returns
                // null; count receives the total that the paged search reports.
                List<tb_ProductType> li = dal.SearchInfoAll(Convert.ToInt32(page), Convert.ToInt32(pagesize), out count);
                // total is sent as a string alongside the page of rows, the shape a paged grid
                // reads.
                JsonDataModel<tb_ProductType> jm = new JsonDataModel<tb_ProductType>() { total = count.ToString(), rows = li };
                return JSONTools.ScriptSerialize(jm);

            } catch (Exception ex) {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 查询所有信息
        /// </summary>
        /// <returns></returns>
        public List<tb_ProductType> SearchAll()
        {
            try
            {
                List<tb_ProductType> li = dal.SearchAllInfo().ToList();
                return li;
               
            }
            catch(Exception ex)
            {
                // Returns null on any failure and, unlike most methods here, writes nothing to the
                // error log.
                return null;
            }
        }
        /// <summary>
        /// 通过ID查询信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_ProductType SearchInfoByID(string id)
        {
            try
            {
               return  dal.SearchInfoByID(id);
                
            }catch(Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 获取下拉列表数据
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                string json = Tool.JsonErrMsg();
                List<tb_ProductType> li = dal.SearchAllInfo().ToList();
                foreach(tb_ProductType item in li)
                {
                    // The display text becomes number and name joined by two dashes, e.g. P01 and
                    // Bumper give P01--Bumper, and it is written onto the loaded objects
                    // themselves.
                    item.ProductTypeName = item.ProductTypeNo + "--" + item.ProductTypeName;
                }
                json = JSONTools.ScriptSerialize(li);
                return json;
            }
            catch(Exception ex)
            {
                // An empty string, not null, tells dropdown callers that loading failed.
                return "";
            }
        }

    }
}
