/*
 * Extends EFModel.tb_Model_Product with four string properties for model name, model number,
 * product name and part number, each backed by a private field with no checks.
 */
namespace MESClassLibrary.Model
{
    public class ModelProductModel:EFModel.tb_Model_Product
    {
        /// <summary>
        /// These fields start as null, and neither getters nor setters substitute a default, so
        /// callers must set them before use.
        /// </summary>
        private string modelName;
        private string modelNo;
        private string productName;
        private string partNo;
        public string ModelName
        {
            get { return modelName; }
            set { modelName = value; }
        }

        public string ModelNo
        {
            get { return modelNo; }
            set { modelNo = value; }
        }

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
    }
}
