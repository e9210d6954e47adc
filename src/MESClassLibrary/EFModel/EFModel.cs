/*
 * Plain record of an ID, a reason and an optional creation time.
 */
namespace MESClassLibrary.EFModel
{
    using System;

    public class tb_test
    {
        public string ID { get; set; }
        public string Reason { get; set; }
        public Nullable<System.DateTime> createTime { get; set; }
    }
}
