/*
 * Describes one inspection of one item as a row with its own ID and a creation time, and every
 * member is a plain property over a private field. Its barcode, side, station, series, result and
 * product fields match InspectResultGroup by name and type. The inspection count and the DateTime
 * creation time take other forms there: the group numbers its passes by slot and keeps its times
 * as strings.
 */
#pragma warning disable 1591

namespace MESClassLibrary.Model
{
    using System;
    
    
    /// <summary>
    /// 新近增加组成分装前型检模型类
    /// </summary>
    public class InspectResultModel
    {
        /// <summary>
        /// A string, so no numeric key is implied; it stays null until it is set.
        /// </summary>
        private string _id;
        private string _barcode;
        private string _side;
        private string _stationNo;
        private string _workClass;
        /// <summary>
        /// A single result field; the group class holds three of these side by side.
        /// </summary>
        private string _inspectResult;
        private string _productInfo;
        private string _productOption;
        /// <summary>
        /// A string, not an int, so nothing forces it to be a number. Code that compares counts
        /// must parse it first, because as text "10" sorts before "2".
        /// </summary>
        private string _inspectTimes;
        /// <summary>
        /// Non-nullable, so an unset value reads DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime _createTime;
        
        /// <summary>
        /// ID
        /// </summary>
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
        /// 检验结果
        /// </summary>
        public string inspectResult
        {
            get
            {
                return _inspectResult;
            }
            set
            {
                _inspectResult = value;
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
        /// 弹药规格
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
        /// 检验次数
        /// </summary>
        public string InspectTimes
        {
            get
            {
                return _inspectTimes;
            }
            set
            {
                _inspectTimes = value;
            }
        }
        
        /// <summary>
        /// 创建时间
        /// </summary>
        public System.DateTime createTime
        {
            get
            {
                return _createTime;
            }
            set
            {
                _createTime = value;
            }
        }
    }
}
#pragma warning restore 1591
