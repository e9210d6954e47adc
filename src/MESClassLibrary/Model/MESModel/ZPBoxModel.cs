/*
 * Four settable properties: Flag defaults to zero and the strings to null.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;

    public class ZPBoxModel
    {
        public string ID { get; set; }
        public string BoxNo { get; set; }
        public string PartNo { get; set; }
        public int Flag { get; set; }


    }
}
