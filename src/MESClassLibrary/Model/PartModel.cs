/*
 * Carries a single part number string.
 */
namespace MESClassLibrary.Model
{
    public class PartModel
    {
        public string PartNo { get; set; }
    }
}
