/*
 * A design permission for a path and a user; pathType is a non-nullable bool, so a new instance
 * reads false.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_remote_design_auth
    {
        public string id { get; set; }
        public string path { get; set; }
        public bool pathType { get; set; }
        public int roleType { get; set; }
        public string userId { get; set; }
        public string userName { get; set; }
    }
}
