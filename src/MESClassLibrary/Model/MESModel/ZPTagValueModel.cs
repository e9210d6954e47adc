/*
 * Carries an ID plus a name and value pair, all as strings, with no logic.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;

    public class ZPTagValueModel 
    {
        public string ID { get; set; }
        public string TagName { get; set; }
        public string TagValue { get; set; }
    }
}
