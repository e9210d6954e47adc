/*
 * Output setup made of a base name, a formats string and a nullable flag for creating attachments
 * by username.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_schedule_output
    {
        public string id { get; set; }
        public string baseName { get; set; }
        public Nullable<bool> createAttachByUsername { get; set; }
        public string formats { get; set; }
    }
}
