/*
 * A segment record with owner, URI, store type and schema strings, and a nullable int for its
 * order.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_swift_segments
    {
        public string id { get; set; }
        public Nullable<int> segmentOrder { get; set; }
        public string segmentOwner { get; set; }
        public string segmentUri { get; set; }
        public string storeType { get; set; }
        public string swiftSchema { get; set; }
    }
}
