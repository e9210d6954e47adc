/*
 * Runs a short console demo of the library. It inserts two factory rows with new GUID keys and
 * prints every factory, then writes one system-log entry and prints the log rows for today's date,
 * and last prints the current shift name.
 */
using System;
using System.Data;
using System.Reflection;
using MESClassLibrary.BLL;
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;

namespace Example
{
    /// <summary>
    /// Calls a few MESClassLibrary jobs the way a station program does and prints what comes back.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            BasicBLL<tb_Factory> factories = new BasicBLL<tb_Factory>();
            factories.AddInfo(new tb_Factory { FactoryID = Guid.NewGuid().ToString(), FactoryName = "Plant A", Des = "injection" });
            factories.AddInfo(new tb_Factory { FactoryID = Guid.NewGuid().ToString(), FactoryName = "Plant B", Des = "painting" });
            foreach (tb_Factory f in factories.SearchAllInfo())
            {
                Console.WriteLine($"factory {f.FactoryName} ({f.Des})");
            }

            LogSysBLL.AddInfo("example started", MethodBase.GetCurrentMethod());
            // Both bounds are today's date as yyyy-MM-dd text. The row fields read below,
            // CreateTime, SysSource and SysContent, are the column names that
            // LogSysDAL.Search_InfoByTime selects.
            DataTable log = new LogSysBLL().SearchInfoByTime(DateTime.Now.ToString("yyyy-MM-dd"), DateTime.Now.ToString("yyyy-MM-dd"));
            foreach (DataRow row in log.Rows)
            {
                Console.WriteLine($"log {row["CreateTime"]:yyyy-MM-dd HH:mm:ss} {row["SysSource"]}: {row["SysContent"]}");
            }
            Console.WriteLine("shift: " + new WorkBll().WorkClass());
        }
    }
}
