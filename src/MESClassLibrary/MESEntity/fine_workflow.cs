/*
 * A workflow with name, description, creator id, a nullable creation time and a nodesId string.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_workflow
    {
        public string id { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public string creatorId { get; set; }
        public string description { get; set; }
        public string name { get; set; }
        public string nodesId { get; set; }
    }
}
