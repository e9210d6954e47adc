/*
 * Carries one error log entry as settable properties: string ID, content and source, and a
 * DateTime.
 */
using System;

namespace MESClassLibrary.Model
{
    public class LogErrModel
    {
        public string ID
        { get; set; }
        public string ErrContent
        { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime ErrTime
        { get; set; }
        public string ErrSource
        { get; set; }
    }
}
