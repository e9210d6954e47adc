using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 模具与产品
    /// </summary>
    public class tb_Model_Product
    {
        public string ID { get; set; }
        /// <summary>
        /// 模具ID
        /// </summary>
        public string ModelID { get; set; }
        /// <summary>
        /// 产品ID
        /// </summary>
        public string ProuctID { get; set; }
    }
}
