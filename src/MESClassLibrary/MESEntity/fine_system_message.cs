/*
 * A system message title with a nullable long terminal value.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_system_message
    {
        public string id { get; set; }
        public Nullable<long> terminal { get; set; }
        public string title { get; set; }
    }
}
