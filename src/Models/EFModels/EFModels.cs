/*
 * Declares plain data classes that each hold one record's values in private fields behind get/set
 * properties, which store and return each value unchanged. No class has a constructor, method,
 * validation or attribute. Because of that, every string and nullable field starts as null, and
 * the two int ID fields start at 0 until a caller assigns them. The classes hold no references to
 * one another. Records relate only through matching values such as CarTypeID and ColorID, and
 * nothing here checks those values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace MESClassLibrary.EFModel
{
    #region tb_BarCode5
    /// <summary>
    /// Holds one barcode record: two barcode strings, station, stock and part numbers, plan and box
    /// links, print and status flags, timestamps, five description strings and a weight. Every
    /// member is a string or a nullable value type, so a new instance has every member null.
    /// </summary>
    public class tb_BarCode5
    {
        /// <summary>
        /// The string ID is never generated here, so a caller must assign one before the record can
        /// be told apart from others.
        /// </summary>
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _StationID;
        public string StationID
        {
            get { return _StationID; }
            set { _StationID = value; }
        }

        private string _OneBarCode;
        public string OneBarCode
        {
            get { return _OneBarCode; }
            set { _OneBarCode = value; }
        }

        private string _BarCode;
        public string BarCode
        {
            get { return _BarCode; }
            set { _BarCode = value; }
        }

        private string _StockNo;
        public string StockNo
        {
            get { return _StockNo; }
            set { _StockNo = value; }
        }

        private string _PartNo;
        public string PartNo
        {
            get { return _PartNo; }
            set { _PartNo = value; }
        }

        /// <summary>
        /// Because PrintType is nullable, null (never set) is distinct from 0, and the setter
        /// accepts any int with no range check.
        /// </summary>
        private int? _PrintType;
        public int? PrintType
        {
            get { return _PrintType; }
            set { _PrintType = value; }
        }

        private DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private DateTime? _PrintTime;
        public DateTime? PrintTime
        {
            get { return _PrintTime; }
            set { _PrintTime = value; }
        }

        /// <summary>
        /// The IsDel flag is an int? rather than a bool, so a reader has to handle null as well as
        /// whichever integer values callers write.
        /// </summary>
        private int? _IsDel;
        public int? IsDel
        {
            get { return _IsDel; }
            set { _IsDel = value; }
        }

        /// <summary>
        /// Unlike IsDel and IsBad, this flag is a string, so tests against it are ordinary
        /// case-sensitive string comparisons rather than numeric ones.
        /// </summary>
        private string _IsImport;
        public string IsImport
        {
            get { return _IsImport; }
            set { _IsImport = value; }
        }

        /// <summary>
        /// StationID2 is stored independently of StationID, and nothing here keeps the two
        /// consistent.
        /// </summary>
        private string _StationID2;
        public string StationID2
        {
            get { return _StationID2; }
            set { _StationID2 = value; }
        }

        private string _PlanID;
        public string PlanID
        {
            get { return _PlanID; }
            set { _PlanID = value; }
        }

        private string _BoxNo;
        public string BoxNo
        {
            get { return _BoxNo; }
            set { _BoxNo = value; }
        }

        private int? _IsBad;
        public int? IsBad
        {
            get { return _IsBad; }
            set { _IsBad = value; }
        }

        private string _ProductNature;
        public string ProductNature
        {
            get { return _ProductNature; }
            set { _ProductNature = value; }
        }

        private string _Des1;
        public string Des1
        {
            get { return _Des1; }
            set { _Des1 = value; }
        }

        private string _Des2;
        public string Des2
        {
            get { return _Des2; }
            set { _Des2 = value; }
        }

        private string _Des3;
        public string Des3
        {
            get { return _Des3; }
            set { _Des3 = value; }
        }

        private string _Des4;
        public string Des4
        {
            get { return _Des4; }
            set { _Des4 = value; }
        }

        private string _Des5;
        public string Des5
        {
            get { return _Des5; }
            set { _Des5 = value; }
        }

        /// <summary>
        /// The decimal? keeps an exact base-10 value with no rounding or unit applied here, and
        /// null means no weight was assigned.
        /// </summary>
        private decimal? _Weight;
        public decimal? Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }

    }
    #endregion

    #region tb_BarCode_IXVIVAN
    /// <summary>
    /// Holds a barcode and its creation time under an int ID. Because the int is not nullable, an
    /// unassigned ID reads as 0 rather than null.
    /// </summary>
    public class tb_BarCode_IXVIVAN
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _BarCode;
        public string BarCode
        {
            get { return _BarCode; }
            set { _BarCode = value; }
        }

        private DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

    }
    #endregion

    #region tb_BucketInfo_bak
    /// <summary>
    /// Holds a bucket code and name, an IsUsing flag, a creation time and a user id. IsUsing is an
    /// int?, so null, 0 and other integers are separate states for any reader.
    /// </summary>
    public class tb_BucketInfo_bak
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _BucketCode;
        public string BucketCode
        {
            get { return _BucketCode; }
            set { _BucketCode = value; }
        }

        private string _BucketName;
        public string BucketName
        {
            get { return _BucketName; }
            set { _BucketName = value; }
        }

        private int? _IsUsing;
        public int? IsUsing
        {
            get { return _IsUsing; }
            set { _IsUsing = value; }
        }

        private DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

    }
    #endregion

    #region tb_CarType
    /// <summary>
    /// Holds a car type name, linked to another record only through the ManufacturerID string, plus
    /// create and update times. UpdateTime is not changed when other properties are set, so callers
    /// must assign it themselves.
    /// </summary>
    public class tb_CarType
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _CarTypeName;
        public string CarTypeName
        {
            get { return _CarTypeName; }
            set { _CarTypeName = value; }
        }

        private string _ManufacturerID;
        public string ManufacturerID
        {
            get { return _ManufacturerID; }
            set { _ManufacturerID = value; }
        }

        private DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private DateTime? _UpdateTime;
        public DateTime? UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

        private int? _IsShow;
        public int? IsShow
        {
            get { return _IsShow; }
            set { _IsShow = value; }
        }

        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

    }
    #endregion

    #region tb_CarTypeColor
    /// <summary>
    /// Pairs a CarTypeID with a ColorID as two plain strings. Nothing here stops two instances from
    /// holding the same pair or checks that either id matches an existing record.
    /// </summary>
    public class tb_CarTypeColor
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _CarTypeID;
        public string CarTypeID
        {
            get { return _CarTypeID; }
            set { _CarTypeID = value; }
        }

        private string _ColorID;
        public string ColorID
        {
            get { return _ColorID; }
            set { _ColorID = value; }
        }

    }
    #endregion

    #region tb_ChainUpBarcode
    /// <summary>
    /// Holds a barcode alongside two further barcode strings and a Seq value under an int ID that
    /// defaults to 0.
    /// </summary>
    public class tb_ChainUpBarcode
    {
        private int _ID;
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _Barcode;
        public string Barcode
        {
            get { return _Barcode; }
            set { _Barcode = value; }
        }

        private string _Barcode1;
        public string Barcode1
        {
            get { return _Barcode1; }
            set { _Barcode1 = value; }
        }

        private string _Barcode2;
        public string Barcode2
        {
            get { return _Barcode2; }
            set { _Barcode2 = value; }
        }

        /// <summary>
        /// Seq is text, so sorting by it is lexical: "10" sorts before "9" unless the values are
        /// padded to a fixed width.
        /// </summary>
        private string _Seq;
        public string Seq
        {
            get { return _Seq; }
            set { _Seq = value; }
        }

        /// <summary>
        /// This property is spelled Createtime, while the other classes use CreateTime, so
        /// case-sensitive matching by property name will not pair them.
        /// </summary>
        private DateTime? _Createtime;
        public DateTime? Createtime
        {
            get { return _Createtime; }
            set { _Createtime = value; }
        }

    }
    #endregion

    #region tb_Color_20200605
    /// <summary>
    /// Holds several colour code strings (ColorCode, ColorNo, ColorQQCode and ColorDQCode), plus a
    /// Des text and a nullable int Circle. No rule here links the codes to each other.
    /// </summary>
    public class tb_Color_20200605
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _ColorCode;
        public string ColorCode
        {
            get { return _ColorCode; }
            set { _ColorCode = value; }
        }

        private string _ColorNo;
        public string ColorNo
        {
            get { return _ColorNo; }
            set { _ColorNo = value; }
        }

        private string _Des;
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }

        private int? _Circle;
        public int? Circle
        {
            get { return _Circle; }
            set { _Circle = value; }
        }

        private string _ColorQQCode;
        public string ColorQQCode
        {
            get { return _ColorQQCode; }
            set { _ColorQQCode = value; }
        }

        private string _ColorDQCode;
        public string ColorDQCode
        {
            get { return _ColorDQCode; }
            set { _ColorDQCode = value; }
        }

    }
    #endregion

    #region tb_CylinderAndRaw_20200930
    /// <summary>
    /// Links a CylinderID to a DrumBarCode and a BarCode, with two nullable times. Nothing enforces
    /// that Time2 is later than Time1 or that either time is set.
    /// </summary>
    public class tb_CylinderAndRaw_20200930
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _CylinderID;
        public string CylinderID
        {
            get { return _CylinderID; }
            set { _CylinderID = value; }
        }

        private string _DrumBarCode;
        public string DrumBarCode
        {
            get { return _DrumBarCode; }
            set { _DrumBarCode = value; }
        }

        private string _BarCode;
        public string BarCode
        {
            get { return _BarCode; }
            set { _BarCode = value; }
        }

        private DateTime? _Time1;
        public DateTime? Time1
        {
            get { return _Time1; }
            set { _Time1 = value; }
        }

        private DateTime? _Time2;
        public DateTime? Time2
        {
            get { return _Time2; }
            set { _Time2 = value; }
        }

    }
    #endregion

    #region tb_Defect_0806
    /// <summary>
    /// Holds a defect name and description for a LineID. Nothing here prevents the same DefectName
    /// from appearing under several lines or twice under one line.
    /// </summary>
    public class tb_Defect_0806
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _LineID;
        public string LineID
        {
            get { return _LineID; }
            set { _LineID = value; }
        }

        private string _DefectName;
        public string DefectName
        {
            get { return _DefectName; }
            set { _DefectName = value; }
        }

        private string _Des;
        public string Des
        {
            get { return _Des; }
            set { _Des = value; }
        }

    }
    #endregion

    #region tb_DelData_Log
    /// <summary>
    /// Holds a TableName and KeyId pair with a UserID and a CreateTime. Because KeyId is a string,
    /// a numeric key such as 42 must be stored as "42" and compared as text when read back.
    /// </summary>
    public class tb_DelData_Log
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _TableName;
        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        private string _KeyId;
        public string KeyId
        {
            get { return _KeyId; }
            set { _KeyId = value; }
        }

        private string _UserID;
        public string UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }

        private DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

    }
    #endregion

    #region tb_ImgVideo
    /// <summary>
    /// Holds a file's URL, name and type as three independent strings, with create and update
    /// times. Nothing derives fileName or fileType from fileUrl, so they can disagree when only
    /// some are set. The property names start lowercase, unlike those in the other classes.
    /// </summary>
    public class tb_ImgVideo
    {
        private string _ID;
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private string _fileUrl;
        public string fileUrl
        {
            get { return _fileUrl; }
            set { _fileUrl = value; }
        }

        private string _fileName;
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private string _fileType;
        public string fileType
        {
            get { return _fileType; }
            set { _fileType = value; }
        }

        private DateTime? _CreateTime;
        public DateTime? CreateTime
        {
            get { return _CreateTime; }
            set { _CreateTime = value; }
        }

        private DateTime? _UpdateTime;
        public DateTime? UpdateTime
        {
            get { return _UpdateTime; }
            set { _UpdateTime = value; }
        }

    }
    #endregion
}
