/*
 * Records one backup: module, name, time, save path, size and type. The time and size are
 * nullable, so they stay null when not known.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_backup_node
    {
        public string id { get; set; }
        public string backupModule { get; set; }
        public string backupName { get; set; }
        public Nullable<System.DateTime> backupTime { get; set; }
        public string savePath { get; set; }
        public Nullable<double> backupSize { get; set; }
        public string type { get; set; }
    }
}
