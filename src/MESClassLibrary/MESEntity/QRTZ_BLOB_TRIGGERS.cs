/*
 * Keeps a binary payload under a scheduler name, a trigger group and a trigger name, with no logic
 * of its own.
 */
namespace MESClassLibrary.EFModel
{
    public class QRTZ_BLOB_TRIGGERS
    {
        public string SCHED_NAME { get; set; }
        public string TRIGGER_GROUP { get; set; }
        public string TRIGGER_NAME { get; set; }
        public byte[] BLOB_DATA { get; set; }
    }
}
