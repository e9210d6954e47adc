/*
 * Links a segment id and a source key to a cluster id.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_swift_seg_location
    {
        public string clusterId { get; set; }
        public string segmentId { get; set; }
        public string sourceKey { get; set; }
    }
}
