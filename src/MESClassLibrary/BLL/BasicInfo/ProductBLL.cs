/*
 * Business logic for product master data. A single BasicBLL<tb_Product> instance serves the add,
 * update, delete and lookup methods, and the add and update paths first reject a StockNo already
 * held by another ProductID. The grid and combobox methods load whole product and product-type
 * tables, filter and join them in memory, and return JSON strings. The DataTable queries pass
 * straight through to a new ProductDAL. Failures are logged through Log.LogErrBLL and come back as
 * false, null or an empty string rather than as exceptions.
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
    public class ProductBLL
    {
        /// <summary>
        /// Generic data-access helper for tb_Product, created in the constructor and shared by
        /// every entity-based method of this instance.
        /// </summary>
        private BasicBLL<tb_Product> basicBLL; 
        public ProductBLL()
        {
            basicBLL = new BasicBLL<tb_Product>();
        }

        /// <summary>
        /// 增加产品信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Product md)
        {
            try
            {
                // Finds existing rows with the same StockNo. Only rows with a different ProductID
                // block the insert. For example, adding StockNo "A1" with ID X while row Y already
                // has "A1" returns false. A null result skips the check and goes straight to the
                // insert.
                List<tb_Product> kjResult = basicBLL.SearchInfoByKey("StockNo", md.StockNo);
                if (kjResult != null)
                {
                    if (kjResult.Where(p => p.ProductID!=md.ProductID).Count() > 0)
                    {
                        return false;
                    }
                }

                bool blResult = basicBLL.AddInfo(md);
                return blResult;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改产品信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Product md)
        {
            try
            {
                //判断货号是否存在
                var result = basicBLL.SearchAllInfo();
                // Applies the same uniqueness rule as AddInfo, but it loads the full product list
                // and filters it in memory instead of searching by key. The row being edited is
                // excluded by its ProductID, so saving an unchanged StockNo passes.
                List<tb_Product> kjResult = result.Where(p => p.StockNo==md.StockNo && p.ProductID!=md.ProductID).ToList();
                if (kjResult.Count > 0)
                {
                    return false;
                }

                // Only these columns are written, so any other tb_Product property set on md is
                // ignored by this update.
                string[] strColums = { "StockNo", "PartNo", "ProductName","CustomerID", "CustomerUnit",
                     "ProductWidth", "ProductHeight","PicturePath", "BackGroundColor","ProductTypeID"};
                // PicturePath is in the column list and is blanked here, so every save through
                // this method clears the stored path. UpdatePDF is the method that writes a path.
                md.PicturePath = "";
                bool blResult = basicBLL.UpdateInfo(md, strColums);
                return blResult;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 删除产品信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Product md)
        {
            try
            {
               
                // Deletes with no StockNo or reference check; the result is whatever
                // BasicBLL.DelInfo reports.
                bool blResult = basicBLL.DelInfo(md);
                return blResult;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }

        }

        /// <summary>
        /// 根据条件查询数据信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="stockNo"></param>
        /// <param name="productTypeID"></param>
        /// <param name="productName"></param>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string stockNo, string productTypeID, string productName, string partNo)
        {
            // Returned unchanged when the filters leave no rows, so an empty search yields a bare
            // "[]" rather than the {total, rows} object built below.
            string jsonString = "[]";
            int totalcount = 0;
            try
            {
                //查询产品信息
                List<tb_Product> kjResult = basicBLL.SearchAllInfo();

                // Filters narrow the same list one after another, and a null or empty argument
                // skips its filter. StockNo, ProductName and PartNo use case-sensitive substring
                // matching, and rows whose field is null are dropped.
                if (!string.IsNullOrEmpty(stockNo))
                {
                    kjResult = kjResult.Where(p => p.StockNo != null && p.StockNo.Contains(stockNo)).ToList();
                }

                if (!string.IsNullOrEmpty(productTypeID))
                {
                    // The product type filter is an exact match through Equals, unlike the
                    // substring filters around it.
                    kjResult = kjResult.Where(p => p.ProductTypeID.Equals(productTypeID)).ToList();
                }
                
                if (!string.IsNullOrEmpty(productName))
                {
                    kjResult = kjResult.Where(p => p.ProductName != null && p.ProductName.Contains(productName)).ToList();
                }

                if (!string.IsNullOrEmpty(partNo))
                {
                    kjResult = kjResult.Where(p => p.PartNo != null && p.PartNo.Contains(partNo)).ToList();
                }

                List<ProductModel> returnModel = new List<ProductModel>();
                if (kjResult.Count > 0)
                {
                    // The total is taken before paging, so the client receives the full match
                    // count alongside a single page.
                    totalcount = kjResult.Count;
                    // Pages are 1-based. With page "3" and pagesize "20", beginIndex is 40 and the
                    // rows at indexes 40–59 are returned. A page past the end gives empty rows
                    // while the total is still reported. Non-numeric text makes Convert.ToInt32
                    // throw, which leads to the null return below.
                    int beginIndex = (Convert.ToInt32(page) - 1) * (Convert.ToInt32(pagesize));
                    kjResult = kjResult.Skip(beginIndex).Take(Convert.ToInt32(pagesize)).ToList();

                    // Product types are loaded once per call and matched against each paged row in
                    // memory.
                    BasicBLL<tb_ProductType> productTypeBLL = new BasicBLL<tb_ProductType>();
                    List<tb_ProductType> productTypeList = productTypeBLL.SearchAllInfo();

                    foreach (var item in kjResult)
                    {
                        ProductModel md = Tool.Mapper<ProductModel, tb_Product>(item);
                        // ProductTypeName is set only when a type with the row's ProductTypeID
                        // exists; otherwise the mapped model keeps whatever Mapper gave it.
                        tb_ProductType productType = productTypeList.FirstOrDefault(p => p.ProductTypeID == item.ProductTypeID);
                        if (productType!=null)
                        {
                            md.ProductTypeName = productType.ProductTypeName;
                        }

                        returnModel.Add(md);
                    }

                    // Serialized as an object with the count as a string in total and the page of
                    // models in rows.
                    jsonString = JSONTools.ScriptSerialize(new JsonDataModel<ProductModel>()
                    {
                        total = totalcount.ToString(),
                        rows = returnModel
                    });
                }
                return jsonString;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                // Null here differs from the "[]" of an empty result, so callers can tell an error
                // apart from no matches.
                return null;
            }
        }

        /// <summary>
        /// 查询产品数据信息
        /// </summary>
        /// <returns></returns>
        public List<tb_Product> SearchAll()
        {
            try
            {
                //查询产品信息
                List<tb_Product> resultList = basicBLL.SearchAllInfo().ToList();

                return resultList;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 根据产品ID查询数据信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Product SearchInfoByID(string id)
        {
            try
            {
                // Returns the entity BasicBLL finds for the ID, or null if the lookup throws.
                tb_Product result = basicBLL.SearchInfoByID(id);
                return result;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 获取产品下拉框
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData(string productTypeNo)
        {
            try
            {
                BasicBLL<tb_ProductType> productTypeBLL = new BasicBLL<tb_ProductType>();
                //查询产品信息
                List<tb_Product> proResult = basicBLL.SearchAllInfo().ToList();
                List<tb_ProductType> typeResult = productTypeBLL.SearchAllInfo().ToList();
                // The group join with DefaultIfEmpty is a left join, so products without a
                // matching type get a null val.
                var joinResult = from pro in proResult
                                 join type in typeResult on pro.ProductTypeID equals type.ProductTypeID
                                 into grp
                                 from val in grp.DefaultIfEmpty()
                                 select new { pro, val };

                // Dropping the null vals turns the join into an inner join. Products are then
                // selected by the type's ProductTypeNo, not by ProductTypeID.
                var lstArray =
                 from a in joinResult
                 where a.val != null && a.val.ProductTypeNo == productTypeNo
                 select new
                 {
                     // The key is PartNo and the value reads like "P100/Bumper". Products sharing
                     // a PartNo produce repeated keys, since nothing removes duplicates.
                     key = a.pro.PartNo,
                     value = a.pro.PartNo + "/" + a.pro.ProductName
                 };

                // lstArray is a deferred query that only runs while it is serialized, which
                // happens inside the try, so join errors are still logged and turned into "".
                string jsonStr = JSONTools.ScriptSerialize(lstArray);
                return jsonStr;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return "";
            }

        }

        /// <summary>
        /// 获取产品下拉框
        /// </summary>
        /// <returns></returns>
        public string GetComboboxProduct(string productTypeNo)
        {
            try
            {
                BasicBLL<tb_ProductType> productTypeBLL = new BasicBLL<tb_ProductType>();
                //查询产品信息
                List<tb_Product> proResult = basicBLL.SearchAllInfo().ToList();
                List<tb_ProductType> typeResult = productTypeBLL.SearchAllInfo().ToList();
                // The same type-filtered join as GetComboboxData; only the projected fields
                // differ.
                var joinResult = from pro in proResult
                                 join type in typeResult on pro.ProductTypeID equals type.ProductTypeID
                                 into grp
                                 from val in grp.DefaultIfEmpty()
                                 select new { pro, val };

                var lstArray =
                 from a in joinResult
                 where a.val != null && a.val.ProductTypeNo == productTypeNo
                 select new
                 {
                     // Keys by ProductID and shows the bare product name, for callers that need
                     // the record ID rather than a part number.
                     key = a.pro.ProductID,
                     value = a.pro.ProductName
                 };

                string jsonStr = JSONTools.ScriptSerialize(lstArray);
                return jsonStr;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return "";
            }

        }

        /// <summary>
        /// 获取产品下拉框
        /// </summary>
        /// <returns></returns>
        public string GetComboboxDataForStockNo(string productTypeNo)
        {
            try
            {
                BasicBLL<tb_ProductType> productTypeBLL = new BasicBLL<tb_ProductType>();
                //查询产品信息
                List<tb_Product> proResult = basicBLL.SearchAllInfo().ToList();
                List<tb_ProductType> typeResult = productTypeBLL.SearchAllInfo().ToList();
                // The same type-filtered join as the other combobox methods.
                var joinResult = from pro in proResult
                                 join type in typeResult on pro.ProductTypeID equals type.ProductTypeID
                                 into grp
                                 from val in grp.DefaultIfEmpty()
                                 select new { pro, val };

                var lstArray =
                 from a in joinResult
                 where a.val != null && a.val.ProductTypeNo == productTypeNo
                 select new
                 {
                     // Keys by StockNo. The value shows PartNo/ProductName and valueText shows
                     // StockNo/ProductName, so either can be displayed. partNo is sent separately
                     // so a caller can read the part number of the chosen stock number without
                     // parsing the text.
                     key = a.pro.StockNo,
                     value = a.pro.PartNo + "/" + a.pro.ProductName,
                     valueText = a.pro.StockNo + "/" + a.pro.ProductName,
                     partNo = a.pro.PartNo
                 };

                string jsonStr = JSONTools.ScriptSerialize(lstArray);
                return jsonStr;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return "";
            }

        }
        /// <summary>
        /// 根据产品分类查询产品信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="stationNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByType(string type,string stationNo)
        {
            // ProductDAL is constructed before the try, so only exceptions from the query itself
            // are logged and turned into null.
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Passes type and stationNo through unchanged. Null means the query failed, as
                // distinct from an empty table meaning no rows.
                return productDAL.SearchInfoByType(type,stationNo);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据产品分类查询产品信息
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable SearchInfoAllByType(string type)
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Takes the type alone, without a station, and returns null on failure.
                return productDAL.SearchInfoAllByType(type);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据产品名称查询产品信息
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="ProductTypeNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByName(string productName, string ProductTypeNo)
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Passes the name and ProductTypeNo to the DAL unchanged.
                return productDAL.SearchInfoByName(productName, ProductTypeNo);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据部品号查询产品信息
        /// </summary>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByPartNo(string partNo)
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Looks up by part number and returns null on failure.
                return productDAL.SearchInfoByPartNo(partNo);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据StockNo查询判定是否是入库产品
        /// </summary>
        /// <param name="stockNo"></param>
        /// <returns></returns>
        public DataTable SearchIsImportByStockNo(string stockNo)
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Returns the DAL's rows for this StockNo, and the caller judges from them whether
                // the product is an inbound one.
                return productDAL.SearchIsImportByStockNo(stockNo);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 根据产品名称查询产品信息
        /// </summary>
        /// <param name="ProductName"></param>
        /// <returns></returns>
        public DataTable SearchInfoByProductName(string ProductName)
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Takes the name alone, without the ProductTypeNo that SearchInfoByName also
                // passes.
                return productDAL.SearchInfoByProductName(ProductName);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

        /// <summary>
        /// 修改产品的PDF信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool UpdatePDF(string id, string fileName)
        {
            try
            {
                // Builds a bare entity that holds only the key and the new path. The single-column
                // list keeps its other, unset properties from overwriting the stored row. Because
                // StockNo is not written, no uniqueness check is needed.
                tb_Product md = new tb_Product();
                md.ProductID = id;
                md.PicturePath = fileName;
                string[] strColums = { "PicturePath" };
                bool blResult = basicBLL.UpdateInfo(md, strColums);
                return blResult;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查询产品数据信息
        /// </summary>
        /// <returns></returns>
        public DataTable SearchInfoAll()
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Unfiltered DataTable of all products from the DAL, or null on failure.
                return productDAL.SearchInfoAll();
            }
            catch(Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// 根据StockNo查询产品信息
        /// </summary>
        /// <param name="StockNo"></param>
        /// <returns></returns>
        public DataTable SearchInfoByStock(string StockNo)
        {
            ProductDAL productDAL = new ProductDAL();
            try
            {
                // Looks up by StockNo through the DAL and returns null on failure.
                return productDAL.SearchInfoByStock(StockNo);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }

    }
}
