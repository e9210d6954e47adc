/*
 * Pairs an integer value with a text name.
 */
namespace MESClassLibrary.Model
{
    public class PieDataModel
    {
        public int value { get; set; }
        public string name { get; set; }
    }
}
