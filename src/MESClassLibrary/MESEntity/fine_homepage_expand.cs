/*
 * Holds one home page string for each device kind (PC, iPad, iPhone, Android pad and Android
 * phone) plus an optional int type; any page may be null.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_homepage_expand
    {
        public string id { get; set; }
        public string androidPadHomePage { get; set; }
        public string androidPhoneHomePage { get; set; }
        public string iPadHomePage { get; set; }
        public string iPhoneHomePage { get; set; }
        public string pcHomePage { get; set; }
        public Nullable<int> type { get; set; }
    }
}
