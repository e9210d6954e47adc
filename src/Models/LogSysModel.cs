/*
 * Carries one system log entry as settable properties: string ID, content and source, and a
 * DateTime.
 */
using System;

namespace MESClassLibrary.Model
{
    public class LogSysModel
    {
        public string ID
        { get; set; }
        public string SysContent
        { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime CreateTime
        { get; set; }
        public string SysSource
        { get; set; }
    }
}
