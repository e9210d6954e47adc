/*
 * Path numbers for a table key within a cluster: last path, table path and temp dir, each a
 * nullable int.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_swift_table_path
    {
        public string clusterId { get; set; }
        public string tableKey { get; set; }
        public Nullable<int> lastPath { get; set; }
        public Nullable<int> tablePath { get; set; }
        public Nullable<int> tmpDir { get; set; }
    }
}
