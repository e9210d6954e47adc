/*
 * A task parameter string, keyed by task id and task name strings.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_schedule_task_param
    {
        public string id { get; set; }
        public string param { get; set; }
        public string taskId { get; set; }
        public string taskName { get; set; }
    }
}
