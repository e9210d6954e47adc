/*
 * Entity for a counter record: a type key with a nullable integer value.
 */
namespace MESClassLibrary.EFModel
{
    public class tb_BillNo
    {    
        public decimal ID { get; set; }

        public string type { get; set; }

        public int? value { get; set; }

        public int? ch { get; set; }

    }
}
