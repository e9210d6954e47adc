/*
 * Plain record of a string ID, a user ID and an optional time.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_UserLoginLog
    {
        public string ID { get; set; }
        public string UserID { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}
