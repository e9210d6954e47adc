/*
 * Workflow node settings: name, description, process id, authority and control strings, and
 * nullable flags for needing all to complete and needing an offline report.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_workflow_node
    {
        public string id { get; set; }
        public string alertControl { get; set; }
        public string authority { get; set; }
        public string description { get; set; }
        public string name { get; set; }
        public Nullable<bool> needAllComplete { get; set; }
        public Nullable<bool> needOfflineReport { get; set; }
        public string processId { get; set; }
        public string reportControl { get; set; }
    }
}
