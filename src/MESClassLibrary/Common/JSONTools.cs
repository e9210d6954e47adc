/*
 * Turns objects into JSON text with JavaScriptSerializer and keeps a few shared string constants.
 * ScriptSerialize is an extension method, and both SerializerHelper overloads forward to it, so
 * paged JsonDataModel results and plain objects serialize the same way. MESStaticValue holds the
 * empty paged result and TableFieldName.Static holds device column names.
 */
using MESClassLibrary.Model;
using System.Web.Script.Serialization;

namespace MESClassLibrary
{
    /// <summary>
    /// JSON 序列化
    /// </summary>
    public static class JSONTools
    {
        public static string ScriptSerialize<T>(this T t)
        {
            // MaxJsonLength is raised to int.MaxValue because the serializer's default cap makes
            // Serialize throw on long output, such as large report tables.
            JavaScriptSerializer js = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };
            return js.Serialize(t);
        }
    }

    /// <summary>
    /// JSON 序列化
    /// </summary>
    public static class SerializerHelper
    {
        /// <summary>
        /// 分页数据转 JSON
        /// </summary>
        public static string ToSerializer<T>(JsonDataModel<T> model) where T : class, new()
        {
            return JSONTools.ScriptSerialize(model);
        }

        public static string ToSerializer<T>(T obj)
        {
            return JSONTools.ScriptSerialize(obj);
        }
    }

    /// <summary>
    /// 常量
    /// </summary>
    public static class MESStaticValue
    {
        /// <summary>
        /// 没有数据时的分页 JSON
        /// </summary>
        public const string const_json_rows_zero = "{\"total\":\"0\",\"rows\":[]}";
    }

    /// <summary>
    /// 表字段名
    /// </summary>
    public static class TableFieldName
    {
        public static class Static
        {
            public const string DeviceID = "DeviceID";
            public const string DeviceNo = "DeviceNo";
            public const string DeviceName = "DeviceName";
            public const string StationID = "StationID";
            public const string Remark = "Remark";
            public const string IP = "IP";
        }
    }
}
