/*
 * Holds three settable strings, Color, ColorNo and Des, with no validation.
 */
namespace MESClassLibrary.Model
{
    public class ColorModel
    {        
        public string Color { get; set; }
        public string ColorNo { get; set; }
        public string Des { get; set; }
    }
}
