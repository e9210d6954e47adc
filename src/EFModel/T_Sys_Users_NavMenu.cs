/*
 * Links a user Guid to a menu Guid under an int ID, and either Guid may be null.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class T_Sys_Users_NavMenu
    {
        public int ID { get; set; }
        public System.Guid? UserID { get; set; }
        public System.Guid? MenuID { get; set; }
    }
}
