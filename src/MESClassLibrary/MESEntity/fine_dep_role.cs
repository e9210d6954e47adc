/*
 * A department and post link with a full path string; creationType and lastOperationType are plain
 * ints that default to 0.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_dep_role
    {
        public string id { get; set; }
        public int creationType { get; set; }
        public string departmentId { get; set; }
        public string fullPath { get; set; }
        public int lastOperationType { get; set; }
        public string postId { get; set; }
    }
}
