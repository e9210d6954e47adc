#pragma warning disable 1591

namespace MESClassLibrary.Model
{
    
    
    public class InjectionPlanModel : MESClassLibrary.EFModel.tb_InjectionPlan
    {
        private string _partNo;
        private string _stationNo;
        private string _productName;
        /// <summary>
        /// An int rather than a bool, so any integer is accepted; it starts at 0.
        /// </summary>
        private int _isFinishi;
        /// <summary>
        /// Non-nullable, so before it is set it reads DateTime.MinValue and cannot be told apart
        /// from an assigned value of the same.
        /// </summary>
        private System.DateTime _finishTime;
        
        public string PartNo
        {
            get
            {
                return _partNo;
            }
            set
            {
                _partNo = value;
            }
        }
        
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
        
        public string ProductName
        {
            get
            {
                return _productName;
            }
            set
            {
                _productName = value;
            }
        }
        
        public int IsFinishi
        {
            get
            {
                return _isFinishi;
            }
            set
            {
                _isFinishi = value;
            }
        }
        
        public System.DateTime FinishTime
        {
            get
            {
                return _finishTime;
            }
            set
            {
                _finishTime = value;
            }
        }
    }
}
#pragma warning restore 1591
