/*
 * Holds one log entry's ID, content text, source and creation time; CreateTime is nullable, so a
 * missing time stays null.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class LogSys_202001_04
    {
        public string ID { get; set; }
        public string SysContent { get; set; }
        public string SysSource { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}
