/*
 * A report extension with an int show type that defaults to 0 and a parameter string.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_report_expand
    {
        public string id { get; set; }
        public int showType { get; set; }
        public string transmitParameters { get; set; }
    }
}
