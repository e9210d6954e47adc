/*
 * A workflow task definition with creator, name, process and parent ids, control strings and
 * nullable flags. deadLineDate is a nullable int rather than a date, paired with a deadLineType
 * string, and createTime is the only DateTime.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_workflow_task
    {
        public string id { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string creatorId { get; set; }
        public string creatorName { get; set; }
        public Nullable<int> deadLineDate { get; set; }
        public string deadLineType { get; set; }
        public string issueControl { get; set; }
        public Nullable<bool> issueOver { get; set; }
        public Nullable<bool> leapfrogBack { get; set; }
        public string name { get; set; }
        public string parentId { get; set; }
        public string processId { get; set; }
        public string remindControl { get; set; }
        public Nullable<bool> taskNameCalculateOnce { get; set; }
    }
}
