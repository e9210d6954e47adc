/*
 * Holds one task record as settable string properties with no logic, defaults or validation, so
 * every field stays null until a caller sets it. Counts, times and flags are all kept as text, so
 * whoever fills or reads the object does the formatting and parsing.
 */
namespace MESClassLibrary.Model
{
    /// <summary>
    /// 执行SPCreateNewTask存储过程的参数
    /// </summary>
    public class GetNewTasksModel
    {
 
        public  string TaskState { get; set; }
        /// <summary>
        /// 任务编号
        /// </summary>
        public string TaskID { get; set; }

        /// <summary>
        /// 源数据表名
        /// </summary>
        public  string TableName { get; set; }

        /// <summary>
        /// 源数据表名2
        /// </summary>
        public  string TableName2 { get; set; }

        /// <summary>
        /// 源数据表名3
        /// </summary>
        public string TableName3 { get; set; }

        public  string Creator { get; set; }
        /// <summary>
        /// 数据数量
        /// </summary>
        public  string DataCount { get; set; }
        public  string Subscriber { get; set; }

        /// <summary>
        /// Held as text like DataCount, so it must be parsed before any arithmetic.
        /// </summary>
        public  string FailedCount { get; set; }
        public  string FailedInfo { get; set; }

        public  string Domain { get; set; }


        public  string Site { get; set; }
        public  string GUID { get; set; }
        public  string UID { get; set; }
        public  string CreateUser { get; set; }
        /// <summary>
        /// A string rather than a date, so the caller decides its format.
        /// </summary>
        public  string CreateTime { get; set; }

        public  string Remark { get; set; }
        public  string UpdateUser { get; set; }
        public  string UpdateTime { get; set; }
        public  string IsChecked { get; set; }
    }
}
