/*
 * A post with name, alias, description and an optional enable flag; creationType and
 * lastOperationType are plain ints that default to 0.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_post
    {
        public string id { get; set; }
        public string alias { get; set; }
        public int creationType { get; set; }
        public string description { get; set; }
        public Nullable<bool> enable { get; set; }
        public int lastOperationType { get; set; }
        public string name { get; set; }
    }
}
