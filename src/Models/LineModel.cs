/*
 * Extends the tb_Line entity class with one extra settable PlaceName string.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class LineModel: tb_Line
    {
        public string PlaceName
        { get; set; }
    }
}
