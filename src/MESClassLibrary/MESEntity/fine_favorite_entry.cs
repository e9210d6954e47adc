/*
 * Pairs a user id with an entry id, plus an optional time that stays null when unset.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_favorite_entry
    {
        public string id { get; set; }
        public string entryId { get; set; }
        public Nullable<System.DateTime> time { get; set; }
        public string userId { get; set; }
    }
}
