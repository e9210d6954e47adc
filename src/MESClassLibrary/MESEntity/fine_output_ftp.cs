/*
 * FTP target settings in which every field is a string, port included, so this class checks no
 * numeric range or format.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_output_ftp
    {
        public string id { get; set; }
        public string ftpMode { get; set; }
        public string password { get; set; }
        public string port { get; set; }
        public string savePath { get; set; }
        public string serverAddress { get; set; }
        public string username { get; set; }
    }
}
