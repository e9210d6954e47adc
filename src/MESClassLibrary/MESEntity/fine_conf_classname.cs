/*
 * Pairs an id with a class name string, with no behaviour.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_conf_classname
    {
        public string id { get; set; }
        public string className { get; set; }
    }
}
