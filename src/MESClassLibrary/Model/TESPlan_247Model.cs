/*
 * Declares tb_Plan_247Model, which extends EFModel.tb_Plan_247 with one extra PartName string.
 */
namespace MESClassLibrary.Model
{
    public class tb_Plan_247Model:EFModel.tb_Plan_247
    {
        private string partName;

        public string PartName
        {
            get { return partName; }
            set { partName = value; }
        }
    }
}
