/*
 * A process message that refers to a task id and an all-task id. Its deadline and processed flag
 * are nullable, so a null means no value was stored.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_process_message
    {
        public string id { get; set; }
        public string allTaskId { get; set; }
        public Nullable<System.DateTime> deadLine { get; set; }
        public Nullable<bool> processed { get; set; }
        public string taskId { get; set; }
    }
}
