/*
 * A stashed write data string stored against a report path and a username.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_write_stash
    {
        public string id { get; set; }
        public string data { get; set; }
        public string reportPath { get; set; }
        public string username { get; set; }
    }
}
