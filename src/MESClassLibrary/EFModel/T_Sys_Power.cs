/*
 * Holds one power record and the role links that refer to it.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class T_Sys_Power
    {
        public T_Sys_Power()
        {
            // Starting with an empty set lets callers add role links at once without a null check.
            // Duplicate links are judged by the element type's equality.
            this.T_Sys_RoleLinkPower = new HashSet<T_Sys_RoleLinkPower>();
        }
    
        public System.Guid PowerID { get; set; }
        public string PowerCode { get; set; }
        public string PowerName { get; set; }

        public string OpName { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
    
        /// <summary>
        /// Because the property is virtual and settable, a derived type may override it, and the
        /// set can be replaced.
        /// </summary>
        public virtual ICollection<T_Sys_RoleLinkPower> T_Sys_RoleLinkPower { get; set; }
    }
}
