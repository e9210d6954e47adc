/*
 * Maps an i18n key and a language string to a value, with a free-text description.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_international
    {
        public string id { get; set; }
        public string description { get; set; }
        public string i18nKey { get; set; }
        public string language { get; set; }
        public string i18nValue { get; set; }
    }
}
