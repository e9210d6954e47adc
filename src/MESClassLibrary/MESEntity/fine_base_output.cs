/*
 * An output action record; executeByUser and runType are not nullable, so a new instance holds
 * false and 0 until set.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_base_output
    {
        public string id { get; set; }
        public string actionName { get; set; }
        public bool executeByUser { get; set; }
        public string outputId { get; set; }
        public string resultURL { get; set; }
        public int runType { get; set; }
    }
}
