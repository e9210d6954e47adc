/*
 * Stores and lists image and video file records. Add, delete, lookup by ID, and updates of file
 * name, URL and update time go through BasicBLL, while the paged listing queries the Entity
 * Framework context directly by creation time. Failures are logged with LogErrBLL and reported as
 * false or null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.EFModel;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class ImgVideoBLL
    {
        /// <summary>
        /// Context kept for the lifetime of this object and used only by SearchInfoAll; the other
        /// methods use db.
        /// </summary>
        private WELVENEXEntities ef = new WELVENEXEntities();
        private BasicBLL<tb_ImgVideo> db = new BasicBLL<tb_ImgVideo>();

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(tb_ImgVideo md)
        {
            try
            {
                bool ret = db.AddInfo(md);
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateInfo(tb_ImgVideo md)
        {
            try
            {
                // UpdateTime is written from md as given; it is not stamped here, so the caller
                // must set it.
                string[] propertyName = { "fileUrl", "fileName", "UpdateTime" };
                bool ret = db.UpdateInfo(md, propertyName);
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DeleteInfo(tb_ImgVideo md)
        {
            try
            {
                bool ret = db.DelInfo(md);
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return false;
            }
        }

        /// <summary>
        /// 查看所有
        /// </summary>
        /// <returns></returns>
        public String SearchInfoAll(string page, string pagesize, string StartTime, string EndTime)
        {
            try
            {
                String ret = "[]";
                int total = 0;
                // Convert.ToDateTime returns DateTime.MinValue for null and throws on unparseable
                // text; a throw lands in the catch and yields null.
                DateTime stime = Convert.ToDateTime(StartTime);
                DateTime etime = Convert.ToDateTime(EndTime);

                // Both bounds are inclusive and results come newest first. The date filter and
                // sort run in the database, but every match is loaded before paging.
                List<tb_ImgVideo> lmd = ef.tb_ImgVideo.Where(p => p.CreateTime >= stime && p.CreateTime <= etime).OrderByDescending(p => p.CreateTime).ToList();
                // total is the match count before paging.
                total = lmd.Count;

                // Offset is (page - 1) * pagesize: page 2 with pagesize 15 skips 15 rows and takes
                // up to 15.
                int index = (Convert.ToInt32(page) - 1) * Convert.ToInt32(pagesize);
                lmd = lmd.Skip(index).Take(Convert.ToInt32(pagesize)).ToList();

                // Unlike the car type listing, an empty result still serializes an object with
                // total "0" and empty rows, not "[]".
                ret = JSONTools.ScriptSerialize(new Model.JsonDataModel<tb_ImgVideo>
                {
                    total = total.ToString(),
                    rows = lmd
                });
                return ret;
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }


        /// <summary>
        /// id查看
        /// </summary>
        /// <returns></returns>
        public tb_ImgVideo SearchInfoByID(string id)
        {
            try
            {
                return db.SearchInfoByID(id);
            }
            catch (Exception ex)
            {
                Log.LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
                return null;
            }
        }

    }
}
