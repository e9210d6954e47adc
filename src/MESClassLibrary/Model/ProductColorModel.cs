/*
 * Extends EFModel.tb_Product_Color with product name, part number, color number and color name
 * strings, each a plain get/set property over a private field.
 */
namespace MESClassLibrary.Model
{
    public class ProductColorModel: EFModel.tb_Product_Color
    {
        /// <summary>
        /// The setters accept any value, including null or empty, and unset fields read null, so
        /// callers must fill them before use.
        /// </summary>
        private string productName;
        private string partNo;
        private string colorNo;
        private string colorName;

        public string ProductName
        {
            get { return productName; }
            set { productName = value; }
        }

        public string PartNo
        {
            get { return partNo; }
            set { partNo = value; }
        }

        public string ColorNo
        {
            get { return colorNo; }
            set { colorNo = value; }
        }

        public string ColorName
        {
            get { return colorName; }
            set { colorName = value; }
        }
    }
}
