/*
 * Pairs an id with an int process type that defaults to 0.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_process_expand
    {
        public string id { get; set; }
        public int processType { get; set; }
    }
}
