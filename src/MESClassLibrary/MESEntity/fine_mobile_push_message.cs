/*
 * A push message header with group, media and title strings, and nullable int codes for the
 * message type and terminal.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_mobile_push_message
    {
        public string id { get; set; }
        public string groupId { get; set; }
        public string mediaId { get; set; }
        public Nullable<int> msgType { get; set; }
        public Nullable<int> terminal { get; set; }
        public string title { get; set; }
    }
}
