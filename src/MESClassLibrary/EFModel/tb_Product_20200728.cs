/*
 * Holds one product record of twenty-five values: identifiers for the product, its type, stock and
 * car type; names for the part, product and color; a part number; layout counts; a picture path; a
 * description; several flags and counts; and a user ID. Each public property reads and writes one
 * private field with no validation, defaults or derived values, so nothing is computed from the
 * counts or flags. Of the seven values whose names begin with is, five are strings and two
 * (isImport and IsSame) are nullable ints.
 */
namespace MESClassLibrary.EFModel
{
    public class tb_Product_20200728
    {
        /// <summary>
        /// ProductID is a string that defaults to null, and nothing here generates or checks it.
        /// </summary>
        private string productID;
        private string productTypeID;
        private string stockNo;
        private string partName;
        private string productName;
        private string colorName;
        private string partNo;
        /// <summary>
        /// Rows, Cols and Layers are independent nullable ints, and each reads null until set. No
        /// product of them is formed here, and none is compared with PackCount.
        /// </summary>
        private int? rows;
        private int? cols;
        private int? layers;
        private string picturePath;
        private string des;
        /// <summary>
        /// The backing field is named isImportValue, and its property is isImport with a lowercase
        /// i, unlike every other property in this class.
        /// </summary>
        private int? isImportValue;
        /// <summary>
        /// PackCount, OpenFailNum and BackPlatingNum accept any integer or null, including zero or
        /// negative numbers, and no limit is applied.
        /// </summary>
        private int? packCount;
        private int? openFailNum;
        /// <summary>
        /// QLevel is a string, so any text is stored, and this class has no fixed list of levels.
        /// </summary>
        private string qLevel;
        /// <summary>
        /// IsPrintOneTag, IsPrintPackList, IsSupply, IsOneMore and IsPlating are strings, so this
        /// class neither normalizes their text nor limits them to a fixed set of values.
        /// </summary>
        private string isPrintOneTag;
        private string isPrintPackList;
        private string isSupply;
        private string isOneMore;
        private int? backPlatingNum;
        private string isPlating;
        private string carTypeID;
        /// <summary>
        /// IsSame, unlike the string flags above, is a nullable int, so it reads null until
        /// assigned.
        /// </summary>
        private int? isSame;
        private string userID;

        public string ProductID
        {
            get
            {
                return this.productID;
            }
            set
            {
                this.productID = value;
            }
        }
        


        public string ProductTypeID
        {
            get
            {
                return this.productTypeID;
            }
            set
            {
                this.productTypeID = value;
            }
        }
        


        public string StockNo
        {
            get
            {
                return this.stockNo;
            }
            set
            {
                this.stockNo = value;
            }
        }
        


        public string PartName
        {
            get
            {
                return this.partName;
            }
            set
            {
                this.partName = value;
            }
        }
        


        public string ProductName
        {
            get
            {
                return this.productName;
            }
            set
            {
                this.productName = value;
            }
        }
        


        public string ColorName
        {
            get
            {
                return this.colorName;
            }
            set
            {
                this.colorName = value;
            }
        }
        


        /// <summary>
        /// PartNo and StockNo are separate strings, and nothing here ties one to the other or to
        /// ProductID.
        /// </summary>
        public string PartNo
        {
            get
            {
                return this.partNo;
            }
            set
            {
                this.partNo = value;
            }
        }
        


        public int? Rows
        {
            get
            {
                return this.rows;
            }
            set
            {
                this.rows = value;
            }
        }
        


        public int? Cols
        {
            get
            {
                return this.cols;
            }
            set
            {
                this.cols = value;
            }
        }
        


        public int? Layers
        {
            get
            {
                return this.layers;
            }
            set
            {
                this.layers = value;
            }
        }
        


        /// <summary>
        /// PicturePath is kept as plain text, and no check is made that it names an existing file.
        /// </summary>
        public string PicturePath
        {
            get
            {
                return this.picturePath;
            }
            set
            {
                this.picturePath = value;
            }
        }
        


        public string Des
        {
            get
            {
                return this.des;
            }
            set
            {
                this.des = value;
            }
        }
        


        /// <summary>
        /// The getter returns isImportValue directly. A null here means the value was never
        /// assigned or was set to null.
        /// </summary>
        public int? isImport
        {
            get
            {
                return this.isImportValue;
            }
            set
            {
                this.isImportValue = value;
            }
        }
        


        public int? PackCount
        {
            get
            {
                return this.packCount;
            }
            set
            {
                this.packCount = value;
            }
        }
        


        public int? OpenFailNum
        {
            get
            {
                return this.openFailNum;
            }
            set
            {
                this.openFailNum = value;
            }
        }
        


        public string QLevel
        {
            get
            {
                return this.qLevel;
            }
            set
            {
                this.qLevel = value;
            }
        }
        


        public string IsPrintOneTag
        {
            get
            {
                return this.isPrintOneTag;
            }
            set
            {
                this.isPrintOneTag = value;
            }
        }
        


        public string IsPrintPackList
        {
            get
            {
                return this.isPrintPackList;
            }
            set
            {
                this.isPrintPackList = value;
            }
        }
        


        public string IsSupply
        {
            get
            {
                return this.isSupply;
            }
            set
            {
                this.isSupply = value;
            }
        }
        


        public string IsOneMore
        {
            get
            {
                return this.isOneMore;
            }
            set
            {
                this.isOneMore = value;
            }
        }
        


        public int? BackPlatingNum
        {
            get
            {
                return this.backPlatingNum;
            }
            set
            {
                this.backPlatingNum = value;
            }
        }
        


        public string IsPlating
        {
            get
            {
                return this.isPlating;
            }
            set
            {
                this.isPlating = value;
            }
        }
        


        public string CarTypeID
        {
            get
            {
                return this.carTypeID;
            }
            set
            {
                this.carTypeID = value;
            }
        }
        


        public int? IsSame
        {
            get
            {
                return this.isSame;
            }
            set
            {
                this.isSame = value;
            }
        }
        


        /// <summary>
        /// UserID is the only user field, and this record keeps no timestamps alongside it.
        /// </summary>
        public string UserID
        {
            get
            {
                return this.userID;
            }
            set
            {
                this.userID = value;
            }
        }
    }
}
