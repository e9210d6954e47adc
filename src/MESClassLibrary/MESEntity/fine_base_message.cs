/*
 * A message with text, URL, owning user id and name, plus two nullable flags and two nullable int
 * codes. A null readed or toasted is neither true nor false, so each caller decides how to treat
 * it.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_base_message
    {
        public string id { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
        public Nullable<System.DateTime> datetime { get; set; }
        public string message { get; set; }
        public Nullable<bool> readed { get; set; }
        public Nullable<bool> toasted { get; set; }
        public Nullable<int> type { get; set; }
        public string url { get; set; }
        public Nullable<int> urlType { get; set; }
        public string userId { get; set; }
        public string username { get; set; }
    }
}
