/*
 * A platform message with subject and content, and a nullable int for how its link opens.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_output_platform_msg
    {
        public string id { get; set; }
        public string content { get; set; }
        public Nullable<int> linkOpenType { get; set; }
        public string subject { get; set; }
    }
}
