/*
 * Plain data carrier made of twelve auto-implemented properties with no logic or validation, so
 * callers set and read every value and nothing ties one property to another.
 */
namespace MESClassLibrary.Model
{
    using System;

    public class WMS_InjectionModel
    {
        public string BarCode
        {
            get;
            set;
        }

        public string PartCode
        {
            get;
            set;
        }

        public string ProjectId
        {
            get;
            set;
        }

        public string Batch
        {
            get;
            set;
        }

        public string FromLocCode
        {
            get;
            set;
        }

        public string ToLocCode
        {
            get;
            set;
        }

        /// <summary>
        /// Qty and GoodQty are independent decimals, and nothing here keeps GoodQty at or below
        /// Qty, so callers must enforce any such rule.
        /// </summary>
        public decimal Qty
        {
            get;
            set;
        }

        public decimal GoodQty
        {
            get;
            set;
        }

        public string LineId
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a record can carry no date, while the decimal members default to zero.
        /// </summary>
        public DateTime? ProduceDate
        {
            get;
            set;
        }

        /// <summary>
        /// A decimal rather than an integer or enum, so any numeric value is accepted, fractions
        /// included.
        /// </summary>
        public decimal State
        {
            get;
            set;
        }

        public string Remark
        {
            get;
            set;
        }
    }
}
