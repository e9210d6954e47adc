/*
 * A service entry for a cluster: service name and info strings plus a nullable singleton flag.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_swift_service_info
    {
        public string id { get; set; }
        public string cluster_id { get; set; }
        public Nullable<bool> is_singleton { get; set; }
        public string service { get; set; }
        public string service_info { get; set; }
    }
}
