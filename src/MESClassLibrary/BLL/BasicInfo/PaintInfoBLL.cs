/*
 * Business-layer operations for paint records and for relation records that link a paint to a
 * bucket, built on two generic BasicBLL accessors. Every public method catches any exception, logs
 * it through LogErrBLL together with the current method, and returns false, null or an empty
 * string instead of throwing. Adding or updating a paint is refused when another record with
 * IsUsing equal to 1 already has the same PaintCode. Adding or updating a relation is refused when
 * the same PaintID and BucketID pair already exists. The search methods filter whole tables in
 * memory, count before paging, and serialize a total and rows object to JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.BLL.Log;
using System.Reflection;
using System.Runtime.CompilerServices;
using MESClassLibrary.Model;
using MESClassLibrary.EFModel;
using System.Data.Entity.Core.Common.CommandTrees.ExpressionBuilder;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class PaintInfoBLL
    {
        /// <summary>
        /// Accessor for tb_Paint_Bucket rows; only the relation methods use it, while dalPaint
        /// serves the paint methods.
        /// </summary>
        BasicBLL<tb_Paint_Bucket> dalRelation;
        BasicBLL<tb_PaintInfo> dalPaint;

        public PaintInfoBLL()
        {
            dalRelation = new BasicBLL<tb_Paint_Bucket>();
            dalPaint = new BasicBLL<tb_PaintInfo>();
        }

        /// <summary>
        /// NoInlining keeps this method as its own stack frame, so MethodBase.GetCurrentMethod in
        /// the catch reports this method rather than its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddInfo(tb_PaintInfo md)
        {
            try
            {
                var models = dalPaint.SearchInfoByKey("PaintCode", md.PaintCode);
                if (models != null)
                {
                    // Only other records that are in use count as conflicts: an existing code
                    // whose IsUsing is 0 does not block the insert, and a record with the same ID
                    // is ignored.
                    if (models.Where(p => p.ID != md.ID && p.IsUsing == 1).Count() > 0)
                    {
                        return false;
                    }
                }
                // Reached when there is no conflict, including when the key search returned null.
                return dalPaint.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateInfo(tb_PaintInfo md)
        {
            try
            {
                // Same conflict rule as AddInfo, but it filters the full table instead of using a
                // key search, so an unchanged record saved again does not conflict with itself.
                var models = dalPaint.SearchAllInfo().Where(p => p.PaintCode == md.PaintCode && p.ID != md.ID && p.IsUsing == 1).ToList();
                if (models.Count > 0)
                {
                    return false;
                }
                else
                {
                    // Only these property names are passed to UpdateInfo alongside the model.
                    string[] properties = { "PaintCode", "PaintName", "Remarks", "CupCount", "IsUsing" };
                    return dalPaint.UpdateInfo(md, properties);
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteInfo(tb_PaintInfo md)
        {
            try
            {
                // Deletes the given model directly, with no lookup first, unlike DeleteRelation.
                return dalPaint.DelInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SearchInfoAll(string page, string pagesize, string PaintCode)
        {
            try
            {
                String Json = "";
                int total = 0;
                var models = dalPaint.SearchAllInfo();
                if (!string.IsNullOrEmpty(PaintCode))
                {
                    // Substring match on PaintCode using string.Contains, so "01" matches both
                    // "A01" and "010".
                    models = models.Where(p => p.PaintCode.Contains(PaintCode)).ToList();
                }
                // The total is taken before paging, so it reports every matching row, not just the
                // current page.
                total = models.Count;
                // For page "3" and pagesize "10" this skips 20 rows and takes rows 21 to 30; page
                // text that is not a number throws, and the catch returns null.
                int pagecount = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                models = models.Skip(pagecount).Take(Convert.ToInt32(pagesize)).ToList();
                Json = JSONTools.ScriptSerialize(new JsonDataModel<tb_PaintInfo>() { total = total.ToString(), rows = models });
                return Json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public tb_PaintInfo SearchInfoByID(string id)
        {
            try
            {
                return dalPaint.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetComboboxData()
        {
            try
            {
                var Json = "";
                // Lists every paint record, including those whose IsUsing is 0.
                var models = dalPaint.SearchAllInfo().ToList();
                List<SelectModel> selectModels = new List<SelectModel>();
                foreach (var item in models)
                {
                    SelectModel selectModel = new SelectModel();
                    // Shows code and name joined by a slash, for example "P01/Red", and uses the
                    // record ID as the value.
                    selectModel.textField = item.PaintCode + "/" + item.PaintName;
                    selectModel.valueField = item.ID;
                    selectModels.Add(selectModel);
                }
                Json = JSONTools.ScriptSerialize(selectModels);
                return Json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                // On failure this returns an empty string, whereas the paged searches return null.
                return "";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string SearchRelation(string page, string pagesize, string PaintID, string BucketID)
        {
            try
            {
                String Json = "";
                int total = 0;
                var models = dalRelation.SearchAllInfo();
                if (!string.IsNullOrEmpty(PaintID))
                {
                    // PaintID and BucketID filters apply one after the other, so when both are
                    // given a row must match both.
                    models = models.Where(p => p.PaintID == PaintID).ToList();
                }
                if (!string.IsNullOrEmpty(BucketID))
                {
                    models = models.Where(p => p.BucketID == BucketID).ToList();
                }
                total = models.Count;
                // Paging follows the same arithmetic as SearchInfoAll and is applied before the
                // lookups, so only rows on the current page are enriched.
                int pagecount = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                models = models.Skip(pagecount).Take(Convert.ToInt32(pagesize)).ToList();
                List<Paint_BucketModel> paint_BucketModels = new List<Paint_BucketModel>();
                // Loads the full paint and bucket tables once per call and looks rows up in memory
                // for each relation on the page.
                BasicBLL<tb_PaintInfo> PaintBll = new BasicBLL<tb_PaintInfo>();
                var Paints = PaintBll.SearchAllInfo();
                BasicBLL<tb_BucketInfo> BucketBLL = new BasicBLL<tb_BucketInfo>();
                var Buckets = BucketBLL.SearchAllInfo();
                foreach (var item in models)
                {
                    // Copies the relation row into the view model; the code and name fields are
                    // filled in only when a matching paint or bucket is found, otherwise they keep
                    // whatever the mapper produced.
                    var paint_BucketModel = Tool.Mapper<Paint_BucketModel, tb_Paint_Bucket>(item);
                    var paint = Paints.Where(p => p.ID == item.PaintID).FirstOrDefault();
                    if (paint != null)
                    {
                        paint_BucketModel.PaintCode = paint.PaintCode;
                        paint_BucketModel.PaintName = paint.PaintName;
                    }
                    var bucket = Buckets.Where(p => p.ID == item.BucketID).FirstOrDefault();
                    if (bucket != null)
                    {
                        paint_BucketModel.BucketCode = bucket.BucketCode;
                        paint_BucketModel.BucketName = bucket.BucketName;
                    }
                    paint_BucketModels.Add(paint_BucketModel);
                }
                Json = JSONTools.ScriptSerialize(new JsonDataModel<Paint_BucketModel>() { total = total.ToString(), rows = paint_BucketModels });
                return Json;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AddRelation(tb_Paint_Bucket md)
        {
            try
            {
                // Rejects a pair that already exists, so each PaintID and BucketID combination is
                // stored at most once.
                var models = dalRelation.SearchAllInfo().Where(p => p.PaintID == md.PaintID && p.BucketID == md.BucketID).ToList();
                if (models.Count > 0)
                {
                    return false;
                }
                return dalRelation.AddInfo(md);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateRelation(tb_Paint_Bucket md)
        {
            try
            {
                // Excludes the record's own ID, so saving a relation without changing its pair
                // still succeeds.
                var models = dalRelation.SearchAllInfo().Where(p => p.PaintID == md.PaintID && p.ID != md.ID && p.BucketID == md.BucketID).ToList();
                if (models.Count > 0)
                {
                    return false;
                }
                // Only PaintID and BucketID are passed to UpdateInfo as the properties to update.
                string[] properties = { "PaintID", "BucketID" };
                return dalRelation.UpdateInfo(md, properties);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool DeleteRelation(tb_Paint_Bucket md)
        {
            try
            {
                // Loads the stored row by ID and deletes that entity rather than the model passed
                // in; when no row has that ID, the method returns false.
                var model = dalRelation.SearchInfoByKey("ID", md.ID);
                if (model != null && model.Count > 0)
                {
                    return dalRelation.DelInfo(model.First());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }
    }
}
