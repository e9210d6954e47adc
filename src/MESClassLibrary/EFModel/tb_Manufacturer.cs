/*
 * Holds a manufacturer record of six values: an ID, a name, a description, creation and update
 * times, and a user ID. Each value is exposed through a property that stores and returns its field
 * unchanged.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_Manufacturer
    {
        private string id;
        private string manufacturerName;
        private string des;
        /// <summary>
        /// Both timestamps are nullable, so a new instance reports null for each until a caller
        /// assigns it. Nothing here sets them automatically.
        /// </summary>
        private DateTime? createTime;
        private DateTime? updateTime;
        private string userID;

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
        


        public string ManufacturerName
        {
            get
            {
                return this.manufacturerName;
            }
            set
            {
                this.manufacturerName = value;
            }
        }
        


        public string Des
        {
            get
            {
                return this.des;
            }
            set
            {
                this.des = value;
            }
        }
        


        public DateTime? CreateTime
        {
            get
            {
                return this.createTime;
            }
            set
            {
                this.createTime = value;
            }
        }
        


        public DateTime? UpdateTime
        {
            get
            {
                return this.updateTime;
            }
            set
            {
                this.updateTime = value;
            }
        }
        


        /// <summary>
        /// Only one user ID is kept, so this record cannot tell which user performed the create and
        /// which performed the update.
        /// </summary>
        public string UserID
        {
            get
            {
                return this.userID;
            }
            set
            {
                this.userID = value;
            }
        }
    }
}
