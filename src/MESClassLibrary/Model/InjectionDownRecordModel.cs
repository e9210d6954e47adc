#pragma warning disable 1591

namespace MESClassLibrary.Model
{
    using System;
    
    
    public class InjectionDownRecordModel
    {
        private string _id;
        private string _stationID;
        private string _downType;
        private string _downReason;
        private string _des;
        /// <summary>
        /// Non-nullable, so an unset start reads DateTime.MinValue, and nothing checks that it
        /// comes before EndTime.
        /// </summary>
        private System.DateTime _startTime;
        /// <summary>
        /// Also reads DateTime.MinValue until it is set.
        /// </summary>
        private System.DateTime _endTime;
        /// <summary>
        /// Stored as given and never computed from StartTime and EndTime, so callers must keep the
        /// three consistent; this class does not fix its unit.
        /// </summary>
        private int _downTime;
        
        public string ID
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        
        public string StationID
        {
            get
            {
                return _stationID;
            }
            set
            {
                _stationID = value;
            }
        }
        
        public string DownType
        {
            get
            {
                return _downType;
            }
            set
            {
                _downType = value;
            }
        }
        
        public string DownReason
        {
            get
            {
                return _downReason;
            }
            set
            {
                _downReason = value;
            }
        }
        
        public string Des
        {
            get
            {
                return _des;
            }
            set
            {
                _des = value;
            }
        }
        
        public System.DateTime StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }
        
        public System.DateTime EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
            }
        }
        
        public int DownTime
        {
            get
            {
                return _downTime;
            }
            set
            {
                _downTime = value;
            }
        }
    }
}
#pragma warning restore 1591
