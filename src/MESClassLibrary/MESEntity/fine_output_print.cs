/*
 * Pairs an id with a printer name string, with no behaviour.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_output_print
    {
        public string id { get; set; }
        public string printerName { get; set; }
    }
}
