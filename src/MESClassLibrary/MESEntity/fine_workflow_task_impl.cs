/*
 * A running workflow task instance, tied by id strings to a process, a parent, a task and a son
 * task. It holds sender, operator, route, note and completion strings. Nullable times cover
 * creation, sending and the deadline. Every int, bool and date field is nullable, so each unset
 * one reads null.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_workflow_task_impl
    {
        public string id { get; set; }
        public Nullable<bool> alerted { get; set; }
        public string completeState { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        /// <summary>
        /// A plain nullable int; nothing here checks it against nodeRoute, and a null means no
        /// position was stored.
        /// </summary>
        public Nullable<int> currentNodeIdx { get; set; }
        public Nullable<System.DateTime> deadLine { get; set; }
        public string frTaskId { get; set; }
        public string name { get; set; }
        public Nullable<bool> needAllComplete { get; set; }
        public string nodeRoute { get; set; }
        public string note { get; set; }
        public string operatorJSON { get; set; }
        public string operatorOffset { get; set; }
        public string operatorOffsetName { get; set; }
        public string parentId { get; set; }
        public string processId { get; set; }
        public Nullable<int> reportOffset { get; set; }
        public Nullable<System.DateTime> sendTime { get; set; }
        public string sender { get; set; }
        public string senderId { get; set; }
        public string sonTaskId { get; set; }
        public Nullable<int> state { get; set; }
        public string taskId { get; set; }
    }
}
