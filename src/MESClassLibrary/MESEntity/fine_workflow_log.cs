/*
 * A workflow log line with a nullable time, a message, an operator name, and process and task
 * names.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_workflow_log
    {
        public string id { get; set; }
        public Nullable<System.DateTime> dateTime { get; set; }
        public string message { get; set; }
        public string operatorName { get; set; }
        public string processName { get; set; }
        public string taskName { get; set; }
    }
}
