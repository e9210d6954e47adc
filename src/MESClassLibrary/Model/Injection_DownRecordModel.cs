/*
 * Extends the down-record entity type with a station number and name strings for the stop reason
 * and type. Nothing in this class looks these values up or fills them, so they stay null until a
 * caller sets them.
 */
#pragma warning disable 1591

namespace MESClassLibrary.Model
{
    public class Injection_DownRecordModel : MESClassLibrary.EFModel.tb_Injection_DownRecord
    {
        private string _stationNo;
        private string _downReasonName;
        private string _downTypeName;
        
        public string StationNo
        {
            get
            {
                return _stationNo;
            }
            set
            {
                _stationNo = value;
            }
        }
        
        public string DownReasonName
        {
            get
            {
                return _downReasonName;
            }
            set
            {
                _downReasonName = value;
            }
        }
        
        public string DownTypeName
        {
            get
            {
                return _downTypeName;
            }
            set
            {
                _downTypeName = value;
            }
        }
    }
}
#pragma warning restore 1591
