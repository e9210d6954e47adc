/*
 * Manages BOM records (tb_Bom) through a generic data-access object, checking that PartNo1 is
 * unique on add and update, and building paged JSON listings that include the product names for
 * PartNo1 and PartNo2. Every method catches exceptions. Most of them log the exception and then
 * return false or null, but SearchAll returns null without logging. The only shared state is the
 * dal field, which the constructor sets and the CRUD and search methods use. SearchBom instead
 * creates its own BomDAL on each call.
 */
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class BomBLL
    {
        /// <summary>
        /// Created once per BomBLL instance, so each instance works through its own tb_Bom
        /// data-access object.
        /// </summary>
        private BasicBLL<tb_Bom> dal = null;
        public BomBLL()
        {
            dal = new BasicBLL<tb_Bom>();
        }
        /// <summary>
        /// 添加信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Bom md)
        {
            //判断是否重复
            try
            {
                // Gets the rows that share this PartNo1. If any of them has a different BomID, the
                // record is a duplicate and the add is refused. A row with the same BomID does not
                // count against the add.
                List<tb_Bom> li = dal.SearchInfoByKey("PartNo1", md.PartNo1);
                if (li != null)
                {
                    if (li.Where(p => p.BomID != md.BomID).Count() > 0)
                        return false;
                }
                return dal.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Bom md)
        {
            //判断是否重复
            try
            {
                // Loads every BOM row and does the duplicate check in memory. Any other row (a
                // different BomID) that already has this PartNo1 blocks the update.
                List<tb_Bom> all = dal.SearchAllInfo();
                List<tb_Bom> li = all.Where(p => p.PartNo1 == md.PartNo1 && p.BomID != md.BomID).ToList();
                if (li.Count > 0)
                {
                    return false;
                }
                return dal.UpdateInfo(md, "PartNo1", "PartNo2");
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Bom md)
        {
            try
            {
                return dal.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="partNo1"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string partNo1)
        {
            // Returned when no rows match the filter. An exception returns null instead of this
            // string.
            string resultJson = "{\"total\":\"0\",\"rows\":[]}";
            int total = 0;
            try
            {
                List<tb_Bom> li = dal.SearchAllInfo();
                if (!string.IsNullOrEmpty(partNo1))
                {
                    // Keeps rows whose PartNo1 contains the text as a substring. A row with a null
                    // PartNo1 throws here, and the method then returns null.
                    li = li.Where(p => p.PartNo1.Contains(partNo1)).ToList();
                }
                if (li.Count > 0)
                {
                    total = li.Count;
                    // For example, page "3" and pagesize "10" give startindex 20, so rows 21 to 30
                    // are taken. A page or pagesize that is not numeric throws FormatException,
                    // which is caught and returns null.
                    int startindex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    li = li.Skip<tb_Bom>(startindex).Take<tb_Bom>(Convert.ToInt32(pagesize)).ToList();
                    List<BomModel> li_md = new System.Collections.Generic.List<BomModel>();
                    BasicBLL<tb_Product> proBLL = new BasicBLL<tb_Product>();
                    // Loads all products once, so both part numbers of each row on the page are
                    // looked up in memory. A part number with no matching product leaves that name
                    // unset.
                    List<tb_Product> ProList = proBLL.SearchAllInfo();
                    foreach (var item in li)
                    {
                        BomModel md = Tool.Mapper<BomModel, tb_Bom>(item);
                        var proModel = ProList.FirstOrDefault(p => p.PartNo == item.PartNo1);
                        if (proModel != null)
                        {
                            md.ProductName1 = proModel.ProductName;
                        }
                        proModel = ProList.FirstOrDefault(p => p.PartNo == item.PartNo2);
                        if (proModel != null)
                        {
                            md.ProductName2 = proModel.ProductName;
                        }
                        li_md.Add(md);
                    }
                    // total is the count after filtering but before paging, so a client can work
                    // out the page count while rows holds only the current page.
                    resultJson = JSONTools.ScriptSerialize<JsonDataModel<BomModel>>(new JsonDataModel<BomModel>
                    {
                        total = total.ToString(),
                        rows = li_md
                    });
                }
                return resultJson;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }



        /// <summary>
        /// 搜索所有数据
        /// </summary>
        /// <returns></returns>
        public List<tb_Bom> SearchAll()
        {
            try
            {
                // Returns every BOM row. A failure gives null, and the exception is not logged.
                List<tb_Bom> li = dal.SearchAllInfo().ToList();
                return li;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 搜索对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Bom SearchInfoByID(string id)
        {
            try
            {
                return dal.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        #region 根据成品料号查询BOM信息
        public DataTable SearchBom(string PartNo)
        {
            // Created outside the try block, so an exception from the BomDAL constructor is not
            // caught or logged here.
            BomDAL dalBom = new BomDAL();
            try
            {
                // Passes the finished-part number on to BomDAL and returns its DataTable
                // unchanged.
                return dalBom.SearchBom(PartNo);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        } 
        #endregion
    }
}
