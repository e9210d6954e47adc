/*
 * Pairs a role Guid with a power Guid and records who made the pairing and when.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class T_Sys_RoleLinkPower
    {
        public System.Guid RoleID { get; set; }
        public System.Guid PowerID { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
        public string OpName { get; set; }
    
        /// <summary>
        /// Virtual, so a subclass may override it to supply the related power object.
        /// </summary>
        public virtual T_Sys_Power T_Sys_Power { get; set; }
    }
}
