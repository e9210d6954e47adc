/*
 * Holds one record of twelve values that pairs a device ID with a version string and records who
 * created, updated and disabled it and when. Each public property reads and writes its own private
 * field directly, with no checks, conversion or events, so callers get back exactly what they last
 * stored. Nothing here enforces an order of assignments or any link between fields. For instance,
 * DisableTime can be set while IsUseing holds any value.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_KeepVersion
    {
        private string id;
        private string deviceID;
        private string version;
        /// <summary>
        /// This field is not nullable, so an instance whose CreateTime is never assigned reports
        /// DateTime.MinValue rather than an absent value.
        /// </summary>
        private DateTime createTime;
        private string createUserID;
        /// <summary>
        /// UpdateTime and DisableTime are nullable, unlike createTime, so they read null until a
        /// caller assigns them.
        /// </summary>
        private DateTime? updateTime;
        private string updateUserID;
        /// <summary>
        /// This is a plain int that defaults to 0. The setter accepts any integer, so no range such
        /// as 0 or 1 is enforced here.
        /// </summary>
        private int isUseing;
        /// <summary>
        /// Operation and Description are free text, and nothing here limits their length or
        /// content.
        /// </summary>
        private string operation;
        private DateTime? disableTime;
        private string disableUserID;
        private string description;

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
        


        public string DeviceID
        {
            get
            {
                return this.deviceID;
            }
            set
            {
                this.deviceID = value;
            }
        }
        


        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }
        


        public DateTime CreateTime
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
        


        public string CreateUserID
        {
            get
            {
                return this.createUserID;
            }
            set
            {
                this.createUserID = value;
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
        


        public string UpdateUserID
        {
            get
            {
                return this.updateUserID;
            }
            set
            {
                this.updateUserID = value;
            }
        }
        


        public int IsUseing
        {
            get
            {
                return this.isUseing;
            }
            set
            {
                this.isUseing = value;
            }
        }
        


        public string Operation
        {
            get
            {
                return this.operation;
            }
            set
            {
                this.operation = value;
            }
        }
        


        public DateTime? DisableTime
        {
            get
            {
                return this.disableTime;
            }
            set
            {
                this.disableTime = value;
            }
        }
        


        public string DisableUserID
        {
            get
            {
                return this.disableUserID;
            }
            set
            {
                this.disableUserID = value;
            }
        }
        


        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
    }
}
