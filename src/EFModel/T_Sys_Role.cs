/*
 * Plain data class for a role record, keyed by a Guid, with name, description and operator stamp.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class T_Sys_Role
    {
        public System.Guid RoleID { get; set; }
        public string RoleName { get; set; }
        public string Description { get; set; }
        public string OpName { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
    }
}
