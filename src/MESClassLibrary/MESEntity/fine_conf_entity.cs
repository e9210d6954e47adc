/*
 * Pairs an id with a string value, with no behaviour.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_conf_entity
    {
        public string id { get; set; }
        public string value { get; set; }
    }
}
