/*
 * Pairs an id with a value kept as a raw byte array.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_conf_xmlentity
    {
        public string id { get; set; }
        public byte[] value { get; set; }
    }
}
