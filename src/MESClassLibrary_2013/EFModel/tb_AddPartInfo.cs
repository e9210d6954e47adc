/*
 * Entity for a tb_AddPartInfo row: part name, batch number and three description fields.
 */
namespace MESClassLibrary.EFModel
{
    public class tb_AddPartInfo
    {
        public int ID { get; set; }
        public string PartName { get; set; }
        public string BatchNo { get; set; }
        public string Des1 { get; set; }
        public string Des2 { get; set; }
        public string Des3 { get; set; }
    }
}
