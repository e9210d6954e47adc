/*
 * Eight-property data holder that, unlike ZPBomModel and ZPPlanModel, inherits no entity type.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;
    using System;

    public class ZPRecordModel

    {
        public string ID { get; set; }
        public string OneBarCode { get; set; }
        public int IsOK { get; set; }
        public int PrintType { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime PrintTime { get; set; }
        public string planID { get; set; }
        public string BarCode { get; set; }
        public string OneBarCode1 { get; set; }

    }
}
