/*
 * Defines a scheduled task with its name, description, creator, template path, condition and
 * parameter strings, and output and backup settings. Timing is held as previous and next fire
 * times and repeat values. Every date, flag and number field is nullable, so each unset value is
 * null rather than 0 or false.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_schedule_task
    {
        public string id { get; set; }
        public string backupFilePath { get; set; }
        public string conditionParameter { get; set; }
        public string creator { get; set; }
        public Nullable<bool> editable { get; set; }
        public Nullable<int> fileClearCount { get; set; }
        /// <summary>
        /// Only a stored value; nothing in this class works it out from preFireTime or the repeat
        /// fields.
        /// </summary>
        public Nullable<System.DateTime> nextFireTime { get; set; }
        public string outputStr { get; set; }
        public Nullable<System.DateTime> preFireTime { get; set; }
        public Nullable<int> repeatTime { get; set; }
        public Nullable<int> repeatTimes { get; set; }
        public string scheduleOutput { get; set; }
        public Nullable<bool> sendBackupFile { get; set; }
        public Nullable<int> showType { get; set; }
        public string taskCondition { get; set; }
        public string taskDescription { get; set; }
        public string taskName { get; set; }
        public string taskParameter { get; set; }
        public Nullable<int> taskState { get; set; }
        public Nullable<int> taskType { get; set; }
        public string templatePath { get; set; }
        public string triggerGroup { get; set; }
        public string userGroup { get; set; }
    }
}
