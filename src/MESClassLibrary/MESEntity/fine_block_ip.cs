/*
 * Ties an IP string to a nullable creation time and a nullable count of rejected visits.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_block_ip
    {
        public string id { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string ip { get; set; }
        public Nullable<int> rejectedVisits { get; set; }
    }
}
