namespace MESClassLibrary.EFModel
{
    using System;
    
    /// <summary>
    /// A client notice with addressee, subject, content, link and media strings. It also has
    /// nullable int codes for link opening, terminal and type, each left null when unset.
    /// </summary>
    public class fine_output_client_notice
    {
        public string id { get; set; }
        public string addressee { get; set; }
        public string content { get; set; }
        public string customizeLink { get; set; }
        public Nullable<int> linkOpenType { get; set; }
        public string mediaId { get; set; }
        public string subject { get; set; }
        public Nullable<int> terminal { get; set; }
        public Nullable<int> type { get; set; }
    }
}
