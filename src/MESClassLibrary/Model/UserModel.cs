/*
 * Carries a user's account, profile and contact strings, extending BasicModel with role details.
 */
namespace MESClassLibrary.Model
{
    public class UserModel:BasicModel
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string TrueName { get; set; }
        public string FaceURL { get; set; }
        public string RoleID { get; set; }
        public string CompanyPost { get; set; }
        public string ContactWay { get; set; }

        /// <summary>
        /// The role name and jurisdiction sit beside RoleID as plain strings, not as a linked role
        /// object.
        /// </summary>
        public string RoleName { get; set; }
        public string RoleJurisdiction { get; set; }
    }
}
