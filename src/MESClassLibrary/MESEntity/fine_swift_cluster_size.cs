/*
 * A nullable primary cluster size count with a description string.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_swift_cluster_size
    {
        public string id { get; set; }
        public Nullable<int> primary_cluster_size { get; set; }
        public string description { get; set; }
    }
}
