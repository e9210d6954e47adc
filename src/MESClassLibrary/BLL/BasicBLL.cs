/*
 * Gives any entity class a generic set of add, update, delete and query operations, each
 * forwarding to a BaseDAL<T> the instance creates in its constructor. Queries hand LambdaHelper
 * predicate expressions to the DAL's GetListBy, then page, filter or sort what comes back. Most
 * methods catch every exception and answer false, null, an empty list or default(T) instead. Only
 * UpdateInfo writes the exception to LogErrBLL, and Search lets exceptions reach the caller.
 */
using MESClassLibrary.DAL;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace MESClassLibrary.BLL
{
    public class BasicBLL<T>where T:class, new()
    {
        private BaseDAL<T> dal = null;
        public BasicBLL()
        {
            dal = new BaseDAL<T>();
        }
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddInfo(T md)
        {
            try
            {
                // Success means the DAL reported at least one affected row. A count of zero or
                // less gives false, the same answer as a thrown exception.
                if (dal.Add(md) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="md"></param>
        /// <param name="proNames"></param>
        /// <returns></returns>
        public bool UpdateInfo(T md, params string[] proNames)
        {
            try
            {
                // proNames goes through to Modify unchanged, so which properties are written is
                // decided there.
                if (dal.Modify(md, proNames) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Unlike AddInfo and DelInfo, a failed update is recorded with the exception text
                // and this method's MethodBase before returning false.
                BLL.Log.LogErrBLL.AddInfo(ex.ToString(),MethodBase.GetCurrentMethod());
                return false;
            }

        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool DelInfo(T md)
        {
            try
            {
                if (dal.Del(md) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 搜索是否还在其他表中
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public List<T> SearchInfo(int page, int pagesize, out int total)
        {
            try
            {
                // Only rows whose IsHas property equals 1 are requested, and the whole match is
                // turned into a list before paging.
                List<T> list = dal.GetListBy(LambdaHelper.CreateEqual<T>("IsHas", 1)).ToList();
                // total counts every match, not just the returned page, so callers can work out
                // the page count.
                total=list.Count;
                // page is 1-based: page 3 with pagesize 20 gives startindex 40, so rows 41 to 60
                // come back. A page of 0 or less makes startindex non-positive, and Skip then
                // skips nothing.
                int startindex = (page - 1) * pagesize;
                return list.Skip<T>(startindex).Take<T>(pagesize).ToList();
            }
            catch (Exception)
            {
                total = 0;
                // Failure yields null rather than an empty list, with total forced to 0.
                return null;
            }
        }
        /// <summary>
        /// 根据关键字（包括索引）查找记录
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="keyvalue"></param>
        /// <returns></returns>
        public List<T> SearchInfoByKey(string keyname,object keyvalue)
        {
            try
            {
                // keyname names the property compared with keyvalue. Any exception returns an
                // empty list, so a failure looks the same as no match.
                List<T> list= dal.GetListBy(LambdaHelper.CreateEqual<T>(keyname, keyvalue)).ToList();
                return list;
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// 根据关键字包含的字符集（只支持字符串）模糊查找相关记录
        /// </summary>
        /// <param name="keyname"></param>
        /// <param name="keyvalue"></param>
        /// <returns></returns>
        public List<T> SearchInfoContains(string keyname, string keyvalue)
        {
            try
            {
                // Same shape as SearchInfoByKey but with GetContains in place of equality, and
                // failures also give an empty list.
                List<T> list = dal.GetListBy(LambdaHelper.GetContains<T>(keyname, keyvalue)).ToList();
                return list;
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }

        /// <summary>
        /// 查询所有记录（分页）
        /// </summary>
        /// <param name="page"></param>
        /// <param name="pagesize"></param>
        /// <param name="total"></param>
        /// <returns></returns>
        public List<T> SearchInfoAll(int page, int pagesize, out int total)
        {
            try
            {
                // The True<T>() predicate is used here to fetch all records, which are then paged
                // in memory exactly as in SearchInfo.
                List<T> list = dal.GetListBy(LambdaHelper.True<T>()).ToList();
                total = list.Count;
                int startindex = (page - 1) * pagesize;
                return list.Skip<T>(startindex).Take<T>(pagesize).ToList();
            }
            catch (Exception)
            {
                total = 0;
                return null;
            }
        }

        /// <summary>
        /// 根据ID查询数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public T SearchInfoByID(string ID)
        {
            try
            {
                T md= dal.Find(ID); 
                return md;
            }
            catch (Exception)
            {
                // T is constrained to class, so default(T) is null and a failed lookup hands back
                // null.
                T md = default(T);
                return md;
            }
        }
        /// <summary>
        /// 搜索所有数据
        /// </summary>
        /// <returns></returns>
        public List<T> SearchAllInfo()
        {
            try
            {
                return dal.GetListBy(LambdaHelper.True<T>()).ToList();
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// 查询在时间范围内的数据
        /// </summary>
        /// <param name="cname"></param>
        /// <param name="stime"></param>
        /// <param name="etime"></param>
        /// <returns></returns>
        public List<T> SearchInfoByTime(string cname, DateTime stime, DateTime etime)
        {
            try
            {
                // The lower bound on column cname goes to the DAL query first. The result is then
                // viewed as IQueryable so that the upper bound can be added with Where before
                // ToList runs.
                IQueryable<T> query = ((IEnumerable<T>)dal.GetListBy(LambdaHelper.CreateCompareToLater<T>(cname, stime))).AsQueryable();
                query = query.Where(LambdaHelper.CreateCompareToEarlier<T>(cname, etime));
                
                return query.ToList();
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }
    
        /// <summary>
        /// 按条件查询并按指定字段升序排列
        /// </summary>
        public List<T> Search<TKey>(Expression<Func<T, bool>> where, Expression<Func<T, TKey>> orderBy)
        {
            // There is no try/catch, so exceptions from the DAL or the sort reach the caller. The
            // where filter runs in GetListBy, and the ascending OrderBy is applied to its result.
            return dal.GetListBy(where).AsQueryable().OrderBy(orderBy).ToList();
        }
    }
}
