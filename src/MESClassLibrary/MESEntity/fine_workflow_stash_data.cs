/*
 * A stashed data string stored against a task id, a report path and a user id.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_workflow_stash_data
    {
        public string id { get; set; }
        public string data { get; set; }
        public string reportPath { get; set; }
        public string taskId { get; set; }
        public string userId { get; set; }
    }
}
