/*
 * A named string value tied to a related id, with an int type that defaults to 0.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_extra_property
    {
        public string id { get; set; }
        public string name { get; set; }
        public string relatedId { get; set; }
        public int type { get; set; }
        public string value { get; set; }
    }
}
