/*
 * Carries identifiers, display text, icon strings, path strings and a parent reference for one
 * record. Every numeric field is nullable, so an absent value is null rather than 0, and the class
 * holds data only.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_authority_object
    {
        public string id { get; set; }
        public string expandId { get; set; }
        public Nullable<int> expandType { get; set; }
        public string fullPath { get; set; }
        public string parentId { get; set; }
        public string coverId { get; set; }
        public string description { get; set; }
        public Nullable<int> deviceType { get; set; }
        public string displayName { get; set; }
        public string icon { get; set; }
        public string mobileIcon { get; set; }
        public string path { get; set; }
        /// <summary>
        /// Typed as a nullable long rather than an int, so sort values beyond the int range still
        /// fit.
        /// </summary>
        public Nullable<long> sortIndex { get; set; }
    }
}
