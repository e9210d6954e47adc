/*
 * Carries four string values (ID, PartNo, TaskID and CommandType) as plain properties, with no
 * base class and no checks.
 */
namespace MESClassLibrary.Model
{
    public class PartRecordModel
    {
        /// <summary>
        /// ID is a string rather than a number, so callers store and compare it as text, and every
        /// unset field reads as null.
        /// </summary>
        private string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private string partNo;
        public string PartNo
        {
            get { return partNo; }
            set { partNo = value; }
        }
        private string taskID;

        public string TaskID
        {
            get { return taskID; }
            set { taskID = value; }
        }
        private string commandType;

        public string CommandType
        {
            get { return commandType; }
            set { commandType = value; }
        }
    }
}
