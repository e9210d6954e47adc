/*
 * Ties a template id to a group and a username; all three are strings.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_param_template
    {
        public string id { get; set; }
        public string templateid { get; set; }
        public string tpgroup { get; set; }
        public string username { get; set; }
    }
}
