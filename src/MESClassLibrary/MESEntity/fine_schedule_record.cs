/*
 * One logged run of a scheduled task: task id and name, creator, messages and file path. It also
 * has a nullable log time and next fire time, and nullable log type and run type codes.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_schedule_record
    {
        public string id { get; set; }
        public string creator { get; set; }
        public string detailMessage { get; set; }
        public string filePath { get; set; }
        public string logMessage { get; set; }
        public Nullable<System.DateTime> logTime { get; set; }
        public Nullable<int> logType { get; set; }
        public Nullable<System.DateTime> nextFireTime { get; set; }
        public Nullable<int> runType { get; set; }
        public string taskId { get; set; }
        public string taskName { get; set; }
    }
}
