namespace MESClassLibrary.EFModel
{
    public partial class tb_CheckItem
    {
        public string ID { get; set; }
        public string DeviceID { get; set; }
        public string CheckContent { get; set; }
        public string CheckVersion { get; set; }
    }
}
