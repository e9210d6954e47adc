/*
 * Link row pairing a paint and a bucket by ID strings, with its own ID key.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 油漆与油漆桶
    /// </summary>
    public class tb_Paint_Bucket
    {
        public string ID { get; set; }
        public string PaintID { get; set; }
        public string BucketID { get; set; }
    }
}
