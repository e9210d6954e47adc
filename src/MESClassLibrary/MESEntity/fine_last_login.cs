/*
 * Last login details for a user id: city and IP strings plus a nullable time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_last_login
    {
        public string id { get; set; }
        public string city { get; set; }
        public string ip { get; set; }
        public Nullable<System.DateTime> time { get; set; }
        public string userId { get; set; }
    }
}
