/*
 * Plain data holder pairing a string id with string text, with no logic.
 */
namespace MESClassLibrary.Model
{
    public class ChildTreeModel
    {
        public string id { get; set; }
        public string text { get; set; }
    }
}
