/*
 * Builds Expression<Func<T,bool>> predicates from a property name and a value, for
 * BaseDAL.GetListBy or any LINQ provider that translates expression trees. Each builder reads the
 * property with Expression.Property, which throws ArgumentException when T has no property of that
 * name.
 */
using System;
using System.Linq.Expressions;

namespace MESClassLibrary.DAL
{
    /// <summary>
    /// 按属性名构造查询条件
    /// </summary>
    public static class LambdaHelper
    {
        public static Expression<Func<T, bool>> True<T>()
        {
            // A predicate that is always true and matches every row; it can serve as a starting
            // filter.
            return p => true;
        }

        /// <summary>
        /// 属性等于值
        /// </summary>
        public static Expression<Func<T, bool>> CreateEqual<T>(string propertyName, object value)
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.Property(p, propertyName);
            Type type = Nullable.GetUnderlyingType(member.Type) ?? member.Type;
            // The value is converted to the property's underlying type, so "5" becomes int 5 for
            // an int? property. The constant is typed as the property's own type so that
            // Expression.Equal sees matching operands. A null value is accepted only for reference
            // or nullable properties.
            object v = value == null ? null : (type == typeof(Guid) ? Guid.Parse(value.ToString()) : Convert.ChangeType(value, type));
            return Expression.Lambda<Func<T, bool>>(Expression.Equal(member, Expression.Constant(v, member.Type)), p);
        }

        /// <summary>
        /// 字符串属性包含值
        /// </summary>
        public static Expression<Func<T, bool>> GetContains<T>(string propertyName, string value)
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.Property(p, propertyName);
            // Calls string.Contains(string) on the property, which Entity Framework translates
            // into a LIKE match; the property must be a string.
            return Expression.Lambda<Func<T, bool>>(Expression.Call(member, typeof(string).GetMethod("Contains", new[] { typeof(string) }), Expression.Constant(value)), p);
        }

        /// <summary>
        /// 时间属性不早于 time
        /// </summary>
        public static Expression<Func<T, bool>> CreateCompareToLater<T>(string propertyName, DateTime time)
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.Property(p, propertyName);
            // The DateTime constant takes the property's type, so this works for both DateTime and
            // DateTime? properties; the bound is inclusive.
            return Expression.Lambda<Func<T, bool>>(Expression.GreaterThanOrEqual(member, Expression.Constant(time, member.Type)), p);
        }

        /// <summary>
        /// 时间属性不晚于 time
        /// </summary>
        public static Expression<Func<T, bool>> CreateCompareToEarlier<T>(string propertyName, DateTime time)
        {
            ParameterExpression p = Expression.Parameter(typeof(T), "p");
            MemberExpression member = Expression.Property(p, propertyName);
            // Mirrors CreateCompareToLater with <=, so this bound is inclusive as well.
            return Expression.Lambda<Func<T, bool>>(Expression.LessThanOrEqual(member, Expression.Constant(time, member.Type)), p);
        }
    }
}
