/*
 * Flattens up to three inspection passes of one item into a single row: shared identity fields,
 * followed by three numbered sets that each hold a result, a position, a reason and a time. Every
 * member is a plain string property over its own private field, with no parsing, no validation and
 * no default but null. Nothing ties the sets together, so a second or third set can be filled
 * while an earlier one is empty. The code that builds or reads these rows decides which pass lands
 * in which slot.
 */
#pragma warning disable 1591

namespace MESClassLibrary.Model
{
    
    /// <summary>
    /// 组成型检结果类（用于视图）
    /// </summary>
    public class InspectResultGroup
    {
        /// <summary>
        /// Property names here start in lower case, unlike most of the other models, so any code
        /// that matches members by name must use this casing exactly.
        /// </summary>
        private string _barcode;
        /// <summary>
        /// side and position are separate strings, and the class does not relate one to the other.
        /// </summary>
        private string _side;
        private string _position;
        private string _stationNo;
        /// <summary>
        /// These three fields share their names and their string type with the matching ones in
        /// InspectResultModel, so values can be copied across one for one.
        /// </summary>
        private string _workClass;
        private string _productInfo;
        private string _productOption;
        /// <summary>
        /// First of three sets, made of a result, a position, a reason and a time; sets 2 and 3
        /// below repeat this shape field for field.
        /// </summary>
        private string _inspectResult1;
        /// <summary>
        /// The position and reason fields have no counterpart in InspectResultModel.
        /// </summary>
        private string _damnPosition1;
        private string _reason1;
        /// <summary>
        /// Times are kept as strings, not as DateTime like InspectResultModel.createTime. Their
        /// format is whatever the filling code writes, and sorting them compares text, not dates.
        /// </summary>
        private string _createTime1;
        /// <summary>
        /// Second set; it stays null unless a caller assigns it, even when the first set is filled.
        /// </summary>
        private string _inspectResult2;
        private string _damnPosition2;
        private string _reason2;
        private string _createTime2;
        /// <summary>
        /// Third and last set. The class has no slot for a fourth pass, so any further inspections
        /// of the same item do not fit in this row.
        /// </summary>
        private string _inspectResult3;
        private string _damnPosition3;
        private string _reason3;
        private string _createTime3;
        
        /// <summary>
        /// 条码
        /// </summary>
        public string barcode
        {
            get
            {
                return _barcode;
            }
            set
            {
                _barcode = value;
            }
        }
        
        /// <summary>
        /// 位号
        /// </summary>
        public string side
        {
            get
            {
                return _side;
            }
            set
            {
                _side = value;
            }
        }
        
        /// <summary>
        /// 位置号
        /// </summary>
        public string position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }
        
        /// <summary>
        /// 工位
        /// </summary>
        public string stationNo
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
        
        /// <summary>
        /// 产品系列
        /// </summary>
        public string workClass
        {
            get
            {
                return _workClass;
            }
            set
            {
                _workClass = value;
            }
        }
        
        /// <summary>
        /// 弹药代号
        /// </summary>
        public string productInfo
        {
            get
            {
                return _productInfo;
            }
            set
            {
                _productInfo = value;
            }
        }
        
        /// <summary>
        /// 弹药型号
        /// </summary>
        public string productOption
        {
            get
            {
                return _productOption;
            }
            set
            {
                _productOption = value;
            }
        }
        
        /// <summary>
        /// 第一次质量检验结果
        /// </summary>
        public string inspectResult_1
        {
            get
            {
                return _inspectResult1;
            }
            set
            {
                _inspectResult1 = value;
            }
        }
        
        /// <summary>
        /// 第一次出问题的位置
        /// </summary>
        public string damnPosition_1
        {
            get
            {
                return _damnPosition1;
            }
            set
            {
                _damnPosition1 = value;
            }
        }
        
        /// <summary>
        /// 第一次返修原因
        /// </summary>
        public string reason_1
        {
            get
            {
                return _reason1;
            }
            set
            {
                _reason1 = value;
            }
        }
        
        /// <summary>
        /// 第一次检验时间
        /// </summary>
        public string createTime_1
        {
            get
            {
                return _createTime1;
            }
            set
            {
                _createTime1 = value;
            }
        }
        
        /// <summary>
        /// 第二次质量检验结果
        /// </summary>
        public string inspectResult_2
        {
            get
            {
                return _inspectResult2;
            }
            set
            {
                _inspectResult2 = value;
            }
        }
        
        /// <summary>
        /// 第二次出问题的位置
        /// </summary>
        public string damnPosition_2
        {
            get
            {
                return _damnPosition2;
            }
            set
            {
                _damnPosition2 = value;
            }
        }
        
        /// <summary>
        /// 第二次返修原因
        /// </summary>
        public string reason_2
        {
            get
            {
                return _reason2;
            }
            set
            {
                _reason2 = value;
            }
        }
        
        /// <summary>
        /// 第二次检验时间
        /// </summary>
        public string createTime_2
        {
            get
            {
                return _createTime2;
            }
            set
            {
                _createTime2 = value;
            }
        }
        
        /// <summary>
        /// 第三次质量检验结果
        /// </summary>
        public string inspectResult_3
        {
            get
            {
                return _inspectResult3;
            }
            set
            {
                _inspectResult3 = value;
            }
        }
        
        /// <summary>
        /// 第三次出问题的位置
        /// </summary>
        public string damnPosition_3
        {
            get
            {
                return _damnPosition3;
            }
            set
            {
                _damnPosition3 = value;
            }
        }
        
        /// <summary>
        /// 第三次返修原因
        /// </summary>
        public string reason_3
        {
            get
            {
                return _reason3;
            }
            set
            {
                _reason3 = value;
            }
        }
        
        /// <summary>
        /// 第三次检验时间
        /// </summary>
        public string createTime_3
        {
            get
            {
                return _createTime3;
            }
            set
            {
                _createTime3 = value;
            }
        }
    }
}
#pragma warning restore 1591
