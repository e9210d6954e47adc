namespace MESClassLibrary.Model
{
    public class ProductTypeModel
    {
        /// <summary>
        /// 产品类别ID
        /// </summary>
        public string ProductTypeID { get; set; }
        /// <summary>
        /// 产品类别编号
        /// </summary>
        public string ProductTypeNo { get; set; }
        /// <summary>
        /// 产品类别名称
        /// </summary>
        public string ProductTypeName { get; set; }
        /// <summary>
        /// 产品类别描述
        /// </summary>
        public string Des { get; set; }
    }
}
