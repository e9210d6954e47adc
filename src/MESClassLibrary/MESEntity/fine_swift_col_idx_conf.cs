/*
 * Per-column flags for global dictionary and index needs under a table key. It has no id property,
 * so columnName and tableKey are its only identifying strings.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_swift_col_idx_conf
    {
        public string columnName { get; set; }
        public string tableKey { get; set; }
        public Nullable<bool> requireGlobalDict { get; set; }
        public Nullable<bool> requireIndex { get; set; }
    }
}
