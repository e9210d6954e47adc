/*
 * Pairs a user Guid with a role Guid, plus who set the pairing and when.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class T_Sys_UserRole
    {
        public System.Guid UserID { get; set; }
        public System.Guid RoleID { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
        public string OpName { get; set; }
    }
}
