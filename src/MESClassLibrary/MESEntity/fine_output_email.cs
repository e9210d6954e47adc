/*
 * Email output settings: subject, body, and plain and custom forms of the to, cc and bcc address
 * strings. Three nullable flags cover adding a link and using or previewing attachments.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_output_email
    {
        public string id { get; set; }
        public Nullable<bool> addLink { get; set; }
        public string bccAddress { get; set; }
        public string bodyContent { get; set; }
        public string ccAddress { get; set; }
        public string customAddress { get; set; }
        public string customBccAddress { get; set; }
        public string customCcAddress { get; set; }
        public Nullable<bool> previewAttach { get; set; }
        public string subject { get; set; }
        public Nullable<bool> useAttach { get; set; }
    }
}
