/*
 * Holds one record that links a part number to a task ID and a command type, with an optional
 * creation time. Each property stores and returns its field as given.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_PartRecord
    {
        private string id;
        private string partNo;
        private string taskID;
        private string commandType;
        /// <summary>
        /// The field and its property are spelled creatTime and CreatTime, and any code that looks
        /// the property up by name has to use that spelling.
        /// </summary>
        private DateTime? creatTime;

        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        


        public string PartNo
        {
            get
            {
                return this.partNo;
            }
            set
            {
                this.partNo = value;
            }
        }
        


        public string TaskID
        {
            get
            {
                return this.taskID;
            }
            set
            {
                this.taskID = value;
            }
        }
        


        /// <summary>
        /// CommandType is a free string, and no set of allowed commands is checked here.
        /// </summary>
        public string CommandType
        {
            get
            {
                return this.commandType;
            }
            set
            {
                this.commandType = value;
            }
        }
        


        public DateTime? CreatTime
        {
            get
            {
                return this.creatTime;
            }
            set
            {
                this.creatTime = value;
            }
        }
    }
}
