/*
 * Plain record with the same first eight properties as tb_Punch_Code_Record, names and types
 * alike, but none of its later fields.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_Punch_Code_Record_20200721
    {
        public string ID { get; set; }
        public string barcode { get; set; }
        public string BcpID { get; set; }
        public string ZcID { get; set; }
        public string OrderNo { get; set; }
        public string WorkClass { get; set; }
        public System.DateTime? CreateTime { get; set; }
        public string PlanID { get; set; }

    }
}
