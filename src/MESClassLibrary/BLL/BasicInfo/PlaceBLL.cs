/*
 * Provides the business operations for place records: a filtered, paged search returned as JSON
 * with factory names joined in, add and update with a check that place names are unique, delete,
 * and an unpaged JSON list for combo boxes. Every method goes through the one BasicBLL<tb_Place>
 * created in the constructor. The search also loads all factories to fill in FactoryName.
 * Exceptions are caught and turned into "" or false, and all methods except GetComboboxData log
 * them through LogErrBLL first.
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
    /// <summary>
    /// 工位业务逻辑类
    /// </summary>
    public class PlaceBLL
    {
        /// <summary>
        /// Data access for tb_Place that every method in this class uses.
        /// </summary>
        private BasicBLL<tb_Place> bll;

        /// <summary>
        /// 构造方法
        /// </summary>
        public PlaceBLL()
        {
            bll = new BasicBLL<tb_Place>();
        }

        /// <summary>
        /// 根据条件查询工位信息
        /// </summary>
        /// <param name="page">页号</param>
        /// <param name="pagesize">页容量</param>
        /// <param name="PlaceName">工位名称</param>
        /// <param name="FactoryID">工厂ID编号</param>
        /// <returns>数据</returns>
        public string SearchInfo(string page, string pagesize, string PlaceName, string FactoryID)
        {
            // Stays "" when no record matches, so the caller gets an empty string rather than a
            // JSON object with zero rows.
            string JsonData = "";
            try
            {
                int count = 0;

                //查询所有数据
                List<tb_Place> DataList = bll.SearchAllInfo();

                // Every record is loaded first and the filters run in memory. FactoryID must match
                // exactly, while PlaceName matches any case-sensitive substring.
                if (!string.IsNullOrEmpty(FactoryID))
                {
                    DataList = DataList.Where(p => p.FactoryID == FactoryID).ToList();
                }

                if (!string.IsNullOrEmpty(PlaceName))
                {
                    DataList = DataList.Where(p => p.PlaceName.Contains(PlaceName)).ToList();
                }

                //判断查询结果是否为null或空
                if (DataList.Count > 0)
                {
                    // The total is taken before paging so the grid sees the full number of
                    // matches. For example, page "3" with pagesize "10" gives PageBegin 20 and
                    // returns items 21 to 30. Text that is not a number throws, and the catch
                    // below turns that into "".
                    count = DataList.Count;
                    //对查询结果进行分页
                    int PageBegin = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    //对查询结果进行分页
                    DataList = DataList.Skip(PageBegin).Take(Convert.ToInt32(pagesize)).ToList();

                    List<PlaceModel> mds = new List<PlaceModel>();

                    // All factories are loaded once for the page rather than once per row, and
                    // each row then looks up its factory by FactoryID.
                    BasicBLL<tb_Factory> factoryBll = new BasicBLL<tb_Factory>();
                    List<tb_Factory> factories = factoryBll.SearchAllInfo().ToList();

                    foreach (var item in DataList)
                    {
                        PlaceModel md = Tool.Mapper<PlaceModel, tb_Place>(item);

                        var factory = factories.FirstOrDefault(p => p.FactoryID == item.FactoryID);
                        // A place whose FactoryID matches no factory keeps FactoryName unset
                        // instead of failing.
                        if (factory != null)
                        {
                            md.FactoryName = factory.FactoryName;
                        }

                        mds.Add(md);
                    }

                    //给模型赋值
                    JsonData = JSONTools.ScriptSerialize(new JsonDataModel<PlaceModel>()
                    {
                        total = count.ToString(),
                        rows = mds,
                    });
                }
                return JsonData;
            }
            catch (Exception e)
            {
                // The current method is logged with the exception, and the caller gets the same ""
                // as when nothing matches.
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return "";
            }
        }

        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="md">数据</param>
        /// <returns>结果</returns>
        public bool AddInfo(tb_Place md)
        {
            try
            {
                //验证数据是否合法
                List<tb_Place> list = bll.SearchInfoByKey("PlaceName", md.PlaceName);//查询编辑的记录

                // Rejects the add if any record with the same PlaceName has a different PlaceID.
                // For example, if "A" exists with ID 1, adding "A" with ID 2 returns false.
                if (list != null)
                {
                    if (list.Where(p => p.PlaceID != md.PlaceID).Count() > 0)//查询唯一性
                    {
                        return false;
                    }
                }
                return bll.AddInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Place md)
        {
            try
            {
                //验证数据唯一性
                List<tb_Place> list = bll.SearchAllInfo().Where(p => p.PlaceName == md.PlaceName && p.PlaceID != md.PlaceID).ToList();
                // The record itself is excluded from this check, so an update that keeps its own
                // name still passes.
                if (list.Count > 0)
                {
                    return false;
                }

                // Only these three property names are passed to the update.
                string[] proNames = { "FactoryID", "PlaceName", "Remarks" };
                return bll.UpdateInfo(md, proNames);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md">数据</param>
        /// <returns>结果</returns>
        public bool DelInfo(tb_Place md)
        {
            try
            {
                // Passes straight through to the data layer. Any exception is logged and reported
                // as false.
                return bll.DelInfo(md);
            }
            catch (Exception e)
            {
                LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 获取下拉框数据信息
        /// </summary>
        /// <returns>下拉框数据</returns>
        public string GetComboboxData()
        {
            try
            {
                // Serializes every place with no filtering or paging.
                string JsonData = "";

                //查询所有数据
                List<tb_Place> DataList = bll.SearchAllInfo().ToList();

                //将查询结果序列化成json数据
                JsonData = JSONTools.ScriptSerialize(DataList);
                return JsonData;
            }
            catch (Exception)
            {
                // Unlike the other methods, this one drops the exception without logging it.
                return "";
            }
        }
    }
}
