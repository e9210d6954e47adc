/*
 * Names a calendar within a scheduler and keeps the calendar itself as raw bytes.
 */
namespace MESClassLibrary.EFModel
{
    public class QRTZ_CALENDARS
    {
        public string CALENDAR_NAME { get; set; }
        public string SCHED_NAME { get; set; }
        public byte[] CALENDAR { get; set; }
    }
}
