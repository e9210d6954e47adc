/*
 * A print offset for a report name and an IP. offsetX and offsetY are strings, so no numeric
 * parsing happens in this class.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_print_offset
    {
        public string id { get; set; }
        public string cptName { get; set; }
        public string ip { get; set; }
        public string offsetX { get; set; }
        public string offsetY { get; set; }
        public string sign { get; set; }
    }
}
