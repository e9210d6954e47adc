/*
 * Holds string constants for the outside-inspection result report. MESSAGE56 is the empty paged
 * JSON result, the same text as MESStaticValue.const_json_rows_zero. MESSAGE816 is the date-time
 * format pattern, and the remaining constants are the Excel column headings.
 */
namespace MESClassLibrary.Common
{
    /// <summary>
    /// 外检结果报表使用的常量：空结果、时间格式和 Excel 列标题
    /// </summary>
    public static class CalbeLio_Framework_NETCoreMessageAttribute
    {
        public const string MESSAGE56 = "{\"total\":\"0\",\"rows\":[]}";
        public const string MESSAGE816 = "yyyy-MM-dd HH:mm:ss";
        public const string MESSAGE2122 = "条码";
        public const string MESSAGE2130 = "面";
        public const string MESSAGE2142 = "位置";
        public const string MESSAGE2150 = "班次";
        public const string MESSAGE2158 = "产品信息";
        public const string MESSAGE2170 = "产品选项";
        public const string MESSAGE2182 = "检验结果";
        public const string MESSAGE2190 = "缺陷位置";
        public const string MESSAGE2202 = "原因";
        public const string MESSAGE2210 = "检验时间";
    }
}
