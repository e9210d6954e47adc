/*
 * Entity for a tb_AddColorRecord row: paint code, bucket code, optional creation time and state.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_AddColorRecord
    {
        public long ID { get; set; }
        public string PaintCode { get; set; }
        public string BucketCode { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
        public Nullable<int> State { get; set; }
    }
}
