/*
 * Plain record pairing a OneBarCode and a BarCode with a bad position and reason, all as strings.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 注塑不良
    /// </summary>
    public class BadInjectionModel
    {
        public string ID { get; set; }
        public string OneBarCode { get; set; }
        public string BarCode { get; set; }
        public string BadPosition { get; set; }
        public string BadReason { get; set; }
    }
}
