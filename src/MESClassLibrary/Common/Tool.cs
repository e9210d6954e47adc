/*
 * Collects reflection and hashing helpers. Mapper copies same-named, type-compatible public
 * properties into a new target object, and uses FindProperty so that a property redeclared with
 * new in a derived class wins over the base one. ConvertTo builds one object per DataTable row
 * from the columns that match property names. MD5encryption returns an uppercase hex digest, and
 * CommonTools.ConvertTo only forwards to Tool.ConvertTo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace MESClassLibrary
{
    /// <summary>
    /// 公共工具
    /// </summary>
    public static class Tool
    {
        /// <summary>
        /// 同名属性赋值：由源对象生成目标对象
        /// </summary>
        public static TTarget Mapper<TTarget, TSource>(TSource source) where TTarget : new()
        {
            TTarget target = new TTarget();
            foreach (PropertyInfo sp in typeof(TSource).GetProperties())
            {
                PropertyInfo tp = FindProperty(typeof(TTarget), sp.Name);
                // A source property is copied only when the target has a writable property of that
                // name whose type can hold the source type. For example, int copies into int? or
                // object, but a string is not copied into an int and the target keeps its default.
                if (tp != null && tp.CanWrite && sp.CanRead && tp.PropertyType.IsAssignableFrom(sp.PropertyType))
                {
                    tp.SetValue(target, sp.GetValue(source, null), null);
                }
            }
            return target;
        }

        /// <summary>
        /// 按名称取属性，派生类用 new 重新声明的取派生类的
        /// </summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            // Walks from the most derived type up toward object with DeclaredOnly, so the first
            // match is the declaration closest to the target type; null means no class in the
            // chain declares the name.
            for (; type != null; type = type.BaseType)
            {
                PropertyInfo p = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null)
                {
                    return p;
                }
            }
            return null;
        }

        /// <summary>
        /// DataTable 转实体列表（按列名对应属性）
        /// </summary>
        public static List<T> ConvertTo<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            // A null table yields an empty list instead of an exception.
            if (dt == null)
            {
                return list;
            }
            foreach (DataRow row in dt.Rows)
            {
                T md = new T();
                foreach (PropertyInfo p in typeof(T).GetProperties())
                {
                    // Properties without a matching column, and cells holding DBNull, are left at
                    // their defaults, so a NULL in a non-nullable int column gives 0.
                    if (p.CanWrite && dt.Columns.Contains(p.Name) && row[p.Name] != DBNull.Value)
                    {
                        Type type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                        object v = row[p.Name];
                        // Nullable types are unwrapped first because Convert.ChangeType cannot
                        // target Nullable<T>. Guid goes through Guid.Parse because ChangeType does
                        // not produce a Guid, and strings use ToString, so an int cell 7 becomes
                        // "7".
                        p.SetValue(md, type == typeof(Guid) ? Guid.Parse(v.ToString()) : type == typeof(string) ? v.ToString() : Convert.ChangeType(v, type), null);
                    }
                }
                list.Add(md);
            }
            return list;
        }

        /// <summary>
        /// 没有数据时返回的 JSON
        /// </summary>
        public static string JsonErrMsg()
        {
            return MESStaticValue.const_json_rows_zero;
        }

        /// <summary>
        /// MD5 加密（32 位大写）
        /// </summary>
        public static string MD5encryption(string str)
        {
            using (MD5 md5 = MD5.Create())
            {
                // A null input is hashed as the empty string. Each of the 16 digest bytes is
                // written as two uppercase hex digits, which gives 32 characters.
                byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(str ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in bytes)
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }

    /// <summary>
    /// DataTable 转实体
    /// </summary>
    public static class CommonTools
    {
        public static List<T> ConvertTo<T>(DataTable dt) where T : new()
        {
            return Tool.ConvertTo<T>(dt);
        }
    }
}
