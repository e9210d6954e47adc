/*
 * Links a user id to a role id, with an int role type that defaults to 0.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_user_role_middle
    {
        public string id { get; set; }
        public string roleId { get; set; }
        public int roleType { get; set; }
        public string userId { get; set; }
    }
}
