/*
 * A lock record for a login target, given by its object and value strings. It has a nullable error
 * count, lock and unlock times and a locked flag, each null until set.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_login_lock
    {
        public string id { get; set; }
        public Nullable<int> errorTime { get; set; }
        public string lockObject { get; set; }
        public string lockObjectValue { get; set; }
        public Nullable<System.DateTime> lockTime { get; set; }
        public Nullable<bool> locked { get; set; }
        public Nullable<System.DateTime> unlockTime { get; set; }
        public string userId { get; set; }
    }
}
