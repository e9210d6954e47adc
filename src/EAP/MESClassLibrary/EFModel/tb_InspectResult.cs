/*
 * Holds one inspection record as a plain set of values: each public property reads or writes its
 * own private backing field and does nothing else. No property checks, trims or converts its
 * value, so whatever a caller assigns, including null or an empty string, is what a later read
 * returns. Every string starts out null and createTime starts out with no value until something
 * sets them. The class has no methods and no shared state, so the order in which properties are
 * set does not matter.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 检验结果
    /// </summary>
    public class tb_InspectResult_20190902
    {
        /// <summary>
        /// Backing field for ID; nothing in the class fills it, so a record has no identifier until
        /// the caller assigns one.
        /// </summary>
        private string _id;
        /// <summary>
        /// 产品条码
        /// </summary>
        private string _barcode;
        /// <summary>
        /// 检验面
        /// </summary>
        private string _side;
        /// <summary>
        /// 位置
        /// </summary>
        private string _position;
        /// <summary>
        /// 检验站点号
        /// </summary>
        private string _stationNo;
        /// <summary>
        /// 操作工（检验员用户号）
        /// </summary>
        private string _workClass;
        /// <summary>
        /// 检验结果（OK/NG）
        /// </summary>
        private string _inspectResult;
        /// <summary>
        /// 损坏位置
        /// </summary>
        private string _damnPosition;
        /// <summary>
        /// 缺陷ID
        /// </summary>
        private string _defectID;
        /// <summary>
        /// 不良原因
        /// </summary>
        private string _reason;
        /// <summary>
        /// 产品型号
        /// </summary>
        private string _productInfo;
        /// <summary>
        /// 产品款别
        /// </summary>
        private string _productOption;
        /// <summary>
        /// 检验时间
        /// </summary>
        private Nullable<DateTime> _createTime;
        /// <summary>
        /// 检验执行
        /// </summary>
        private string _inspectTimes;
        /// <summary>
        /// The three remark fields carry no fixed meaning in this class; each is free text that is
        /// stored and returned unchanged.
        /// </summary>
        private string _remark1;
        private string _remark2;
        private string _remark3;
        /// <summary>
        /// Every property in this class follows the same pattern: a one-line get or set on the
        /// matching field, with no side effects.
        /// </summary>
        public string ID {
            // NoInlining makes the runtime keep this getter as a real call instead of folding it
            // into the caller; it does not change the value returned, and the same holds for every
            // marked accessor below.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _id = value;
        }
        /// <summary>
        /// 产品条码
        /// </summary>
        public string barcode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _barcode;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _barcode = value;
        }
        /// <summary>
        /// 检验面
        /// </summary>
        public string side {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _side;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _side = value;
        }
        /// <summary>
        /// 位置
        /// </summary>
        public string position {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _position;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _position = value;
        }
        /// <summary>
        /// 检验站点号
        /// </summary>
        public string stationNo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _stationNo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _stationNo = value;
        }
        /// <summary>
        /// 操作工（检验员用户号）
        /// </summary>
        public string workClass {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _workClass;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _workClass = value;
        }
        /// <summary>
        /// 检验结果（OK/NG）
        /// </summary>
        public string inspectResult {
            // The summary names OK and NG, but the setter accepts any string, so a caller that
            // relies on only those two values must check them itself.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _inspectResult;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _inspectResult = value;
        }
        /// <summary>
        /// 损坏位置
        /// </summary>
        public string damnPosition {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _damnPosition;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _damnPosition = value;
        }
        /// <summary>
        /// 缺陷ID
        /// </summary>
        public string defectID {
            // Stored as a bare string with no link to any defect list here, so an ID that matches
            // nothing is still accepted.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _defectID;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _defectID = value;
        }
        /// <summary>
        /// 不良原因
        /// </summary>
        public string reason {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _reason;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _reason = value;
        }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string productInfo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _productInfo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _productInfo = value;
        }
        /// <summary>
        /// 产品款别
        /// </summary>
        public string productOption {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _productOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _productOption = value;
        }
        /// <summary>
        /// 检验时间
        /// </summary>
        public Nullable<DateTime> createTime {
            // Nullable, so a record can exist with no inspection time; reading code should test
            // HasValue first, since reading Value when it is empty throws
            // InvalidOperationException.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _createTime;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _createTime = value;
        }
        /// <summary>
        /// 检验执行
        /// </summary>
        public string InspectTimes {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _inspectTimes;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _inspectTimes = value;
        }
        /// <summary>
        /// Reads and writes _remark1 directly; a null written here reads back as null, and the same
        /// applies to remark2 and remark3.
        /// </summary>
        public string remark1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _remark1;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _remark1 = value;
        }
        public string remark2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _remark2;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _remark2 = value;
        }
        public string remark3 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _remark3;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _remark3 = value;
        }
    }
}
