/*
 * Holds one system log record as four plain get/set properties over private fields, with no
 * validation or derived values, so whatever is assigned is returned unchanged.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class LogSys_201911_202004
    {
        /// <summary>
        /// The ID is a string; nothing here generates or checks it, so an empty or null value is
        /// kept as given.
        /// </summary>
        private string id;
        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string sysContent;
        /// <summary>
        /// 日志信息
        /// </summary>
        public string SysContent
        {
            get { return sysContent; }
            set { sysContent = value; }
        }

        private string sysSource;
        /// <summary>
        /// 日志来源
        /// </summary>
        public string SysSource
        {
            get { return sysSource; }
            set { sysSource = value; }
        }

        /// <summary>
        /// Nullable, so a record may carry no creation time; callers need a HasValue or null check
        /// before using the value.
        /// </summary>
        private DateTime? createTime;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }

    }
}
