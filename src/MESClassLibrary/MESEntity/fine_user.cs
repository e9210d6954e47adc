/*
 * User account fields: names, aliases, password, contact details, language, an optional birthday,
 * and gender and enable flags. creationType and lastOperationType are plain ints, so they start at
 * 0, while birthday, enable and male start null.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_user
    {
        public string id { get; set; }
        public Nullable<System.DateTime> birthday { get; set; }
        public int creationType { get; set; }
        public string description { get; set; }
        public string email { get; set; }
        public Nullable<bool> enable { get; set; }
        public string language { get; set; }
        public int lastOperationType { get; set; }
        public Nullable<bool> male { get; set; }
        public string mobile { get; set; }
        public string password { get; set; }
        public string realAlias { get; set; }
        public string realName { get; set; }
        public string userAlias { get; set; }
        public string userName { get; set; }
        public string workPhone { get; set; }
    }
}
