/*
 * Extends the stock-in entity with two strings: work class and product info.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;

    public class StockInModel : tb_StockIn
    {
        public string workClass { get; set; }

        public string productInfo { get; set; }
    }
}
