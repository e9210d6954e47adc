/*
 * Gives generic Entity Framework add, update, delete and lookup for any entity type of the
 * WELVENEXEntities context. Each method opens its own context and disposes it before returning, so
 * returned entities are detached and later changes must come back through Modify or Del. KeyNames
 * reads the entity's key members from the underlying ObjectContext metadata. Modify uses it to
 * skip key columns, and Find uses it to learn which type to convert the id text to.
 */
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// EF 通用数据访问（每次调用使用新的上下文）
    /// </summary>
    public class BaseDAL<T> where T : class, new()
    {
        /// <summary>
        /// 新增
        /// </summary>
        public int Add(T model)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                db.Set<T>().Add(model);
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// 修改指定属性（未指定时修改全部；主键与实体没有的属性忽略）
        /// </summary>
        public int Modify(T model, params string[] proNames)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                // Attach marks the entity Unchanged. With no property names the whole entity is
                // then marked Modified, so every column is written; otherwise only the listed
                // columns are flagged and the rest stay out of the UPDATE.
                db.Set<T>().Attach(model);
                DbEntityEntry<T> entry = db.Entry(model);
                if (proNames == null || proNames.Length == 0)
                {
                    entry.State = EntityState.Modified;
                }
                else
                {
                    string[] keys = KeyNames(db);
                    // Duplicate names are dropped, names the entity does not have are skipped, and
                    // key columns are never flagged because EF refuses to modify key properties.
                    // If nothing ends up flagged, SaveChanges writes nothing and returns 0.
                    foreach (string name in proNames.Distinct())
                    {
                        if (typeof(T).GetProperty(name) != null && !keys.Contains(name))
                        {
                            entry.Property(name).IsModified = true;
                        }
                    }
                }
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Del(T model)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                // Setting the state of a detached entity attaches it, so the DELETE is built from
                // its key values.
                db.Entry(model).State = EntityState.Deleted;
                return db.SaveChanges();
            }
        }

        /// <summary>
        /// 按主键查找
        /// </summary>
        public T Find(string id)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                // Only the first key member is used. The id text is converted to that member's
                // type: "42" becomes int 42 for an int key, and a GUID string is parsed for a Guid
                // key.
                Type keyType = typeof(T).GetProperty(KeyNames(db)[0]).PropertyType;
                keyType = Nullable.GetUnderlyingType(keyType) ?? keyType;
                object key = keyType == typeof(Guid) ? Guid.Parse(id) : Convert.ChangeType(id, keyType);
                return db.Set<T>().Find(key);
            }
        }

        /// <summary>
        /// 按条件查询
        /// </summary>
        public List<T> GetListBy(Expression<Func<T, bool>> whereLambda)
        {
            using (WELVENEXEntities db = new WELVENEXEntities())
            {
                // AsNoTracking keeps the loaded entities out of the change tracker of a context
                // that is disposed right after ToList.
                return db.Set<T>().Where(whereLambda).AsNoTracking().ToList();
            }
        }

        private static string[] KeyNames(WELVENEXEntities db)
        {
            return ((IObjectContextAdapter)db).ObjectContext.CreateObjectSet<T>().EntitySet.ElementType.KeyMembers.Select(k => k.Name).ToArray();
        }
    }
}
