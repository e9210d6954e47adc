/*
 * Holds an optional lower and upper decimal bound for one product ID; nothing checks that lower is
 * not above upper.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_Weight
    {
        public string ID { get; set; }
        public string ProductID { get; set; }
        public Nullable<decimal> LowerWeight { get; set; }
        public Nullable<decimal> UpperWeight { get; set; }
    }
}
