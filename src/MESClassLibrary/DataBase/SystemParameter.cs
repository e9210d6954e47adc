namespace MESClassLibrary.DataBase
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public static class SystemParameter
    {
        /// <summary>
        /// IMES 数据库名（三段名 库.dbo.表 的库名）
        /// </summary>
        public static string M_IMES_Database = "IMES";
    }
}
