/*
 * SMS output with a parameter string and a nullable numeric template ID.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class fine_output_sms
    {
        public string id { get; set; }
        public string smsParam { get; set; }
        public Nullable<int> templateID { get; set; }
    }
}
