/*
 * Key and value strings for one configuration entry.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_swift_config_entity
    {
        public string configKey { get; set; }
        public string configValue { get; set; }
    }
}
