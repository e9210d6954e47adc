/*
 * Extends the tb_Product entity with one extra text field naming the product type.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class ProductModel : tb_Product
    {
        /// <summary>
        /// 产品类别名称
        /// </summary>
        public string ProductTypeName { get; set; }
    }
}
