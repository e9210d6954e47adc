/*
 * A version entry for a file: commit code and message, username, a nullable time and a nullable
 * int version.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_vcs
    {
        public string id { get; set; }
        public string commitCode { get; set; }
        public string commitMsg { get; set; }
        public string filename { get; set; }
        public Nullable<System.DateTime> time { get; set; }
        public string username { get; set; }
        public Nullable<int> version { get; set; }
    }
}
