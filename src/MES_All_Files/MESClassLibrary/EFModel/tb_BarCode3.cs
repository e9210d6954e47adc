/*
 * Holds one row of barcode, package, station, plan and print data as plain get/set properties over
 * private fields. No property validates, converts or derives anything, so every value is kept
 * exactly as assigned. That includes the numeric codes stored in PrintType, IsDel and IsBad. The
 * System import lets some members be written as Nullable<T> while others use the fully qualified
 * name, and both forms are the same type.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 第3套大包装小包装对照表
    /// </summary>
    public class tb_BarCode3
    {
        /// <summary>
        /// All 22 backing fields are strings or nullable value types, so each starts as null and a
        /// new instance holds no data until assigned.
        /// </summary>
        private string _ID;
        private string _StationID;
        private string _OneBarCode;
        private string _BarCode;
        private string _StockNo;
        private string _PartNo;
        /// <summary>
        /// A null PrintType is distinct from 0, which the property comment gives a meaning.
        /// </summary>
        private System.Nullable<int> _PrintType;
        private System.Nullable<System.DateTime> _CreateTime;
        private System.Nullable<System.DateTime> _PrintTime;
        private System.Nullable<int> _IsDel;
        private string _IsImport;
        private string _StationID2;
        private string _PlanID;
        private string _BoxNo;
        private System.Nullable<int> _IsBad;
        private string _ProductNature;
        private string _Des1;
        private string _Des2;
        private string _Des3;
        private string _Des4;
        private string _Des5;
        private System.Nullable<decimal> _Weight;

        /// <summary>
        /// 主键ID
        /// </summary>
        public string ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// StationID and StationID2 are independent values, so setting one does not change the
        /// other.
        /// </summary>
        public string StationID
        {
            get
            {
                return this._StationID;
            }
            set
            {
                this._StationID = value;
            }
        }

        /// <summary>
        /// OneBarCode and BarCode are stored independently, and nothing here checks that they
        /// differ or that either is non-empty.
        /// </summary>
        public string OneBarCode
        {
            get
            {
                return this._OneBarCode;
            }
            set
            {
                this._OneBarCode = value;
            }
        }

        public string BarCode
        {
            get
            {
                return this._BarCode;
            }
            set
            {
                this._BarCode = value;
            }
        }

        public string StockNo
        {
            get
            {
                return this._StockNo;
            }
            set
            {
                this._StockNo = value;
            }
        }

        public string PartNo
        {
            get
            {
                return this._PartNo;
            }
            set
            {
                this._PartNo = value;
            }
        }

        /// <summary>
        /// 0小包装条码1，1大包装条码1,2小包装条码2，3大包装条码2...9小包装条码5，10大包装条码5
        /// </summary>
        public Nullable<int> PrintType
        {
            // The getter returns the stored value unchanged and no range is enforced, so callers
            // must handle null and any out-of-range number as well as the listed codes.
            get
            {
                return this._PrintType;
            }
            set
            {
                this._PrintType = value;
            }
        }

        public System.Nullable<System.DateTime> CreateTime
        {
            get
            {
                return this._CreateTime;
            }
            set
            {
                this._CreateTime = value;
            }
        }

        /// <summary>
        /// PrintTime is separate from CreateTime, so assigning one does not set the other, and both
        /// stay null until set.
        /// </summary>
        public System.Nullable<System.DateTime> PrintTime
        {
            get
            {
                return this._PrintTime;
            }
            set
            {
                this._PrintTime = value;
            }
        }

        /// <summary>
        /// IsDel is a nullable int rather than a bool, so null, 0, 1 or any other int can be
        /// stored, and no meaning is attached to any value here.
        /// </summary>
        public Nullable<int> IsDel
        {
            get
            {
                return this._IsDel;
            }
            set
            {
                this._IsDel = value;
            }
        }

        /// <summary>
        /// 浏览器需要确认二维码是否保存到MES服务器
        /// </summary>
        public string IsImport
        {
            // IsImport is a string, not a flag type, so whatever text is assigned is kept as is,
            // and it is null until set.
            get
            {
                return this._IsImport;
            }
            set
            {
                this._IsImport = value;
            }
        }

        public string StationID2
        {
            get
            {
                return this._StationID2;
            }
            set
            {
                this._StationID2 = value;
            }
        }

        public string PlanID
        {
            get
            {
                return this._PlanID;
            }
            set
            {
                this._PlanID = value;
            }
        }

        public string BoxNo
        {
            get
            {
                return this._BoxNo;
            }
            set
            {
                this._BoxNo = value;
            }
        }

        /// <summary>
        /// 1不良品
        /// </summary>
        public Nullable<int> IsBad
        {
            // Only the value 1 is given a meaning in the comment above. Null, 0 and other values
            // are stored without interpretation.
            get
            {
                return this._IsBad;
            }
            set
            {
                this._IsBad = value;
            }
        }

        /// <summary>
        /// 自制件、采购件,标准件
        /// </summary>
        public string ProductNature
        {
            get
            {
                return this._ProductNature;
            }
            set
            {
                this._ProductNature = value;
            }
        }

        /// <summary>
        /// Des1 to Des5 are five independent free-text strings with no length or format limits
        /// applied here.
        /// </summary>
        public string Des1
        {
            get
            {
                return this._Des1;
            }
            set
            {
                this._Des1 = value;
            }
        }

        public string Des2
        {
            get
            {
                return this._Des2;
            }
            set
            {
                this._Des2 = value;
            }
        }

        public string Des3
        {
            get
            {
                return this._Des3;
            }
            set
            {
                this._Des3 = value;
            }
        }

        public string Des4
        {
            get
            {
                return this._Des4;
            }
            set
            {
                this._Des4 = value;
            }
        }

        public string Des5
        {
            get
            {
                return this._Des5;
            }
            set
            {
                this._Des5 = value;
            }
        }

        /// <summary>
        /// Weight is a nullable decimal with no unit or range enforced here, and null means no
        /// weight has been assigned.
        /// </summary>
        public Nullable<decimal> Weight
        {
            get
            {
                return this._Weight;
            }
            set
            {
                this._Weight = value;
            }
        }
    }
}
