/*
 * Links a role to an authority entity through four int codes; the ints are not nullable, so any
 * code left unset reads as 0.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_authority
    {
        public string id { get; set; }
        public int authority { get; set; }
        public string authorityEntityId { get; set; }
        public int authorityEntityType { get; set; }
        public int authorityType { get; set; }
        public string roleId { get; set; }
        public int roleType { get; set; }
    }
}
