/*
 * Maintains tb_Model_Product rows, each pairing a ModelID with a product ID, through BasicBLL for
 * add, update, delete and lookup by ID. The paged search filters these links in memory. It then
 * fills each row of the page with product name and part number and model name and number, taken
 * from fully loaded product and model-info lists, before serializing. The Excel export instead
 * runs one parameterized SQL join and flattens the result into rows of strings, and SearchInfo
 * delegates to ModelProductDAL. Each method catches exceptions, passes them to LogErrBLL.AddInfo
 * and returns false or null.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;

namespace MESClassLibrary.BLL.BasicInfo
{
   public class ModelProductBLL
    {
        BasicBLL<tb_Model_Product> db = new BasicBLL<tb_Model_Product>();
        BasicBLL<tb_Product> db1 = new BasicBLL<tb_Product>();
        BasicBLL<tb_ModelInfo> db2 = new BasicBLL<tb_ModelInfo>();
        /// <summary>
        /// 添加表信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_Model_Product md)
        {
            try
            {
                return db.AddInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 修改表信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_Model_Product md)
        {
            try
            {

                // Only these two properties are handed to db.UpdateInfo. The strings must match
                // the tb_Model_Product property names, including the ProuctID spelling.
                string[] param = { "ProuctID", "ModelID" };
                return db.UpdateInfo(md, param);
                    
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_Model_Product md)
        {
            try
            {
                return db.DelInfo(md);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return false;
            }
        }
      
        /// <summary>
        /// 按模具和产品分页查询信息
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="ModelID"></param>
        /// <param name="ProductID"></param>
        /// <returns></returns>
        public string SearchInfoAll(string page, string pagesize, string ModelID, string ProductID)
        {
            string json = "[]";
            int total = 0;
            try
            {
                IEnumerable<tb_Model_Product> lt = db.SearchAllInfo();
                // Both filters are exact equality and combine with AND; a null or empty argument
                // leaves that filter off.
                if (!string.IsNullOrEmpty(ModelID))
                {
                    lt = lt.Where(p => p.ModelID == ModelID);
                }
                if (!string.IsNullOrEmpty(ProductID))
                {
                    lt = lt.Where(p => p.ProuctID == ProductID);
                }
                if (lt.Any())
                {
                    // total is taken before paging, so it reports the full match count rather than
                    // the page size.
                    total = lt.Count();
                    int page1 = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);//多少页
                    // ToList fixes the page, so the enrichment loop below runs over at most
                    // pagesize rows. For example, page "2" with pagesize "15" gives offset 15 and
                    // rows 16–30.
                    lt = lt.Skip(page1).Take(Convert.ToInt32(pagesize)).ToList();
                    BasicBLL<tb_ModelInfo> modelBll = new BasicBLL<tb_ModelInfo>();
                    // The full model-info and product tables are loaded once per call and searched
                    // in memory for each page row, instead of being queried once per row.
                    List<tb_ModelInfo> listModel = modelBll.SearchAllInfo();
                    BasicBLL<tb_Product> productBll = new BasicBLL<tb_Product>();
                    List<tb_Product> listProduct = productBll.SearchAllInfo();
                    List<ModelProductModel> list = new List<ModelProductModel>();
                    foreach (var item in lt)
                    {
                        ModelProductModel md = new ModelProductModel();
                        md = Tool.Mapper<ModelProductModel, tb_Model_Product>(item);
                        // Products are matched by ProductID against the link's ProuctID, and
                        // models by ID against ModelID. FirstOrDefault takes the first match, and
                        // when none exists the related name and number fields stay unset on that
                        // row.
                        tb_Product producttemp = listProduct.Where(prod => prod.ProductID == item.ProuctID).FirstOrDefault();
                        tb_ModelInfo modeltemp = listModel.Where(mod => mod.ID == item.ModelID).FirstOrDefault();
                        if (producttemp != null)
                        {
                            md.ProductName = producttemp.ProductName;
                            md.PartNo = producttemp.PartNo;
                        }
                        if (modeltemp != null)
                        {
                            md.ModelName = modeltemp.ModelName;
                            md.ModelNo = modeltemp.ModelNo;
                        }
                        list.Add(md);
                    }
                    JsonDataModel<ModelProductModel> json1 = new JsonDataModel<ModelProductModel>
                    {
                        total = total.ToString(),
                        rows = list
                    };
                    // An empty filter result skips this and still returns the literal "[]".
                    json = SerializerHelper.ToSerializer<ModelProductModel>(json1);
                }

                return json;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 根据id查数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tb_Model_Product SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        /// <summary>
        /// 在专案配方表里格查询
        /// </summary>
        /// <param name="ModelNo"></param>
        /// <param name="partNo"></param>
        /// <returns></returns>
        public DataTable SearchInfo(string ModelNo, string partNo)
        {
            try
            {
                ModelProductDAL dal = new ModelProductDAL();
                // A new DAL instance is created per call, and any exception yields null.
                return dal.SearchInfo(ModelNo, partNo);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        //获取导出excel的数据
        public List<List<string>> SearchForExcel(string ProductName, string ModelNo)
        {
            try
            {
                List<List<string>> temp = new List<List<string>>();
                List<ModelProductModel> lt = new List<ModelProductModel>();
                string json = "[]";
                int total = 0;
                // The LEFT OUTER JOINs keep a link row even when its model or product row is
                // missing, leaving those columns NULL. "where 1=1" lets each optional condition be
                // appended with a leading " and".
                string sqlWhere = "SELECT dbo.tb_ModelInfo.ModelNo, dbo.tb_ModelInfo.ModelName, dbo.tb_Product.PartNo, dbo.tb_Product.ProductName\r\n                            FROM dbo.tb_Model_Product LEFT OUTER JOIN\r\n                            dbo.tb_ModelInfo ON dbo.tb_Model_Product.ModelID = dbo.tb_ModelInfo.ID LEFT OUTER JOIN\r\n                            dbo.tb_Product ON dbo.tb_Model_Product.ProuctID = dbo.tb_Product.ProductID where 1=1";
                List<SqlParameter> parameters = new List<SqlParameter>();

                if (!string.IsNullOrEmpty(ProductName))
                {
                    // Filter values go in as SqlParameters rather than into the SQL text. Matching
                    // is exact equality on product name and model number.
                    sqlWhere += (" and dbo.tb_Product.ProductName=@ProductName");
                    parameters.Add(new SqlParameter("@ProductName", ProductName));
                }
                if (!string.IsNullOrEmpty(ModelNo))
                {
                    sqlWhere += (" and dbo.tb_ModelInfo.ModelNo=@ModelNo");
                    parameters.Add(new SqlParameter("@ModelNo", ModelNo));
                }
                // Only the first result table is used; Tool.ConvertTo turns its rows into
                // ModelProductModel items.
                DataTable dt = MESClassLibrary.DAL.SqlHelper.ExecuteDataset(MESClassLibrary.DAL.SqlHelper.GetConnection(), CommandType.Text, sqlWhere, parameters.ToArray()).Tables[0];
                if (dt != null && dt.Rows.Count > 0)
                {
                    lt = Tool.ConvertTo<ModelProductModel>(dt).ToList();
                }
                // The first inner list is a four-label header, followed by one list per row in the
                // same column order. No matching rows yields an empty outer list with no header,
                // and an exception yields null.
                if (lt != null && lt.Count() > 0)
                {
                    List<string> headerList = new List<string>();
                    headerList.Add("产品名称");
                    headerList.Add("零件编号");
                    headerList.Add("模具编号");
                    headerList.Add("模具名称");
                    temp.Add(headerList);

                    List<string> rowList = new List<string>();
                    foreach (var item in lt)
                    {
                        List<string> itemtemp = new List<string>();
                        // Null columns, such as those from a missing join partner, become empty
                        // strings, so every data row has exactly four cells.
                        itemtemp.Add(item.ProductName == null ? "" : item.ProductName);
                        itemtemp.Add(item.PartNo == null ? "" : item.PartNo);
                        itemtemp.Add(item.ModelNo == null ? "" : item.ModelNo);
                        itemtemp.Add(item.ModelName == null ? "" : item.ModelName);
                        temp.Add(itemtemp);
                    }
                }
                return temp;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodInfo.GetCurrentMethod());
                return null;
            }
        }
    }
}
