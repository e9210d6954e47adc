/*
 * Entity for a tb_Alarm row: alarm text and optional creation time.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_Alarm
    {
        public int ID { get; set; }
        public string Alarm { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}
