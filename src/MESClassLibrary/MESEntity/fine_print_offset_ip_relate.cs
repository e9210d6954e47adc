/*
 * Links a child IP string to a mother ID string.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_print_offset_ip_relate
    {
        public string id { get; set; }
        public string childIP { get; set; }
        public string motherID { get; set; }
    }
}
