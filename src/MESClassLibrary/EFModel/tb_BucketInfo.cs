/*
 * Maps a paint bucket row; EF finds the ID key by naming convention, and nullable members allow
 * NULL columns.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 油漆桶
    /// </summary>
    public class tb_BucketInfo
    {
        public string ID { get; set; }
        public string BucketCode { get; set; }
        public string BucketName { get; set; }
        public int? IsUsing { get; set; }
        public DateTime? CreateTime { get; set; }
        public string UserID { get; set; }
    }
}
