/*
 * Two plain property classes hold row data: one pairs a nullable long ID with text, the other a
 * Guid key with a name.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.Infrastructure;
namespace MESClassLibrary.EFModel
{
    using System;
    public class user_department_sel_Result
    {
        /// <summary>
        /// Nullable, so a row may have no ID and callers must check HasValue before using it.
        /// </summary>
        public Nullable<long> ID { get; set; }
        public string Text { get; set; }
    }
    public class user_menu_sel_Result
    {
        public System.Guid MenuID { get; set; }
        public string MenuName { get; set; }

    }

}
