/*
 * Extends the record entity type with one station-number string, null until a caller sets it;
 * nothing else is added.
 */
#pragma warning disable 1591

namespace MESClassLibrary.Model
{
    public class Injection_RecordModel : MESClassLibrary.EFModel.tb_Injection_Record
    {
        private string _stationNo;
        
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
    }
}
#pragma warning restore 1591
