/*
 * Plain data class for a user record holding login details, personal and contact fields, and an
 * operator stamp.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class T_Sys_Users
    {
        public System.Guid UserID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Held as a string rather than a bool, so the values it accepts are not fixed by this
        /// class.
        /// </summary>
        public string IsEnabled { get; set; }
        public string RealName { get; set; }
        public string Sex { get; set; }
        public string Tel { get; set; }
        public Nullable<System.DateTime> LastLoginTime { get; set; }
        public string LastLoginIP { get; set; }
        /// <summary>
        /// Nullable, so a user may have no department Guid; the Department text further down is a
        /// separate field.
        /// </summary>
        public Nullable<System.Guid> DepartmentID { get; set; }
        public string OpName { get; set; }
        public Nullable<System.DateTime> OpTime { get; set; }
        public string Department { get; set; }
    }
}
