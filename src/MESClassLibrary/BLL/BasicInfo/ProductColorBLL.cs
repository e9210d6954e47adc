/*
 * Business layer for product-color links. It pages and filters the links into JSON, adding part
 * number, product name, color number and description from the product and color tables. Adds,
 * updates and deletes go through one generic data helper. Add and update first reject a product
 * and color pair already held by another record. Each method logs its own exceptions with the
 * calling method and returns null or false instead of throwing.
 */
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace MESClassLibrary.BLL.BasicInfo
{
    public class ProductColorBLL
    {
        /// <summary>
        /// 数据库实体
        /// </summary>
       private WELVENEXEntities ef = new WELVENEXEntities();

        /// <summary>
        /// Search, add and update read the whole link table through this helper and then filter the
        /// rows in memory.
        /// </summary>
        private BasicBLL<tb_Product_Color> db = new BasicBLL<tb_Product_Color>();

        /// <summary>
        /// 条件查询全部信息
        /// </summary>
        public string SearchInfoAll(string page, string pagesize, string productID, string colorID)
        {
            try
            {
                // Kept when no row matches, so "no results" is an empty JSON array with no total,
                // while an exception returns null.
                string json = "[]";
                int count = 0;

                IEnumerable<tb_Product_Color> ls = db.SearchAllInfo();

                //按条件筛选
                if (!string.IsNullOrEmpty(productID))
                {
                    // The product filter needs an exact match, while the color filter keeps any
                    // row whose color ID contains the given text.
                    ls = ls.Where(p => p.ProductID.Equals(productID));
                }

                if (!string.IsNullOrEmpty(colorID))
                {
                    ls = ls.Where(p => p.ColorID != null && p.ColorID.Contains(colorID));
                }
                
                if (ls.Any()) // 如果检索出来结果有数据
                {
                    List<ProductColorModel> finalData = new List<ProductColorModel>();

                    //分页重新赋值给集合对象
                    count = ls.Count();//获取总数量 
                    // The total is counted before paging so the client sees every match. Pages
                    // start at 1, so page 3 with pagesize 10 gives startIndex 20 and returns
                    // matches 21 to 30. Non-numeric paging text throws and ends in the null
                    // return.
                    int startIndex = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                    ls = ls.Skip(startIndex).Take(Convert.ToInt32(pagesize));//跳过索引获取开始页的数据，再取pagesize条

                    ls = ls.ToList();

                    //调用方法查询
                    BasicBLL<tb_Product> basicProductBll = new BasicBLL<tb_Product>();
                    // The product and color tables are loaded once per call and searched per row,
                    // instead of querying once per row.
                    List<tb_Product> productList = basicProductBll.SearchAllInfo();

                    BasicBLL<tb_Color> basicColorBLL = new BasicBLL<tb_Color>();
                    List<tb_Color> colorListS = basicColorBLL.SearchAllInfo();

                    foreach (tb_Product_Color item in ls)
                    {
                        ProductColorModel md = Tool.Mapper<ProductColorModel, tb_Product_Color>(item);

                        var product = productList.FirstOrDefault(p => p.ProductID == item.ProductID);
                        // If no product or color matches, those display fields keep the mapper's
                        // values and the row is still returned.
                        if (product != null)
                        {
                            //赋值查询所需的值
                            md.PartNo = product.PartNo;
                            md.ProductName = product.ProductName;
                        }

                        var color = colorListS.FirstOrDefault(p => p.ID == item.ColorID);
                        if (color != null)
                        {
                            md.ColorNo = color.ColorNo;
                            md.ColorName = color.Des;
                        }

                        finalData.Add(md);
                    }

                    JsonDataModel<ProductColorModel> jsondata = new JsonDataModel<ProductColorModel>() { total = count.ToString(), rows = finalData };
                    json = JSONTools.ScriptSerialize(jsondata); // 数据转换成JSON
                }
                return json;
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 添加信息
        /// </summary>
        public bool AddInfo(tb_Product_Color md)
        {
            try
            {
                //查看是否重复
                IEnumerable<tb_Product_Color> ls = db.SearchAllInfo().Where(p => p.ColorID == md.ColorID && p.ProductID == md.ProductID);
                // Any other record (different ID) with the same product and color blocks the add.
                // False here looks the same as a failed insert.
                if (ls.Where(p => p.ID != md.ID).Any())
                {
                    //已存在
                    return false;
                }
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改信息
        /// </summary>
        public bool UpdateInfo(tb_Product_Color md)
        {
            try
            {
                //查看是否重复
                IEnumerable<tb_Product_Color> ls = db.SearchAllInfo().Where(p => p.ColorID == md.ColorID && p.ProductID == md.ProductID);
                if (ls.Where(p => p.ID != md.ID).Any())
                {
                    //已存在
                    return false;
                }
                // The duplicate check uses the incoming pair, but these two columns are left out
                // of the write, so the stored product and color stay as they were.
                string[] ignore = { "ProductID", "ColorID" };  //忽略不修改产品和颜色
                return db.UpdateInfo(md, ignore);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除信息
        /// </summary>
        public bool DeleteInfo(tb_Product_Color md)
        {
            try
            {
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

    }
}
