/*
 * Carries one parent-to-component part record, with every field held as a string. Nothing is
 * parsed or validated here, so callers convert numbers and dates themselves.
 */
namespace MESClassLibrary.Model
{
    public class TESBomModel
    {
        public string GUID { get; set; }

        public string CommandType { get; set; }

        public string ParentPart { get; set; }

        public string ComponentPart { get; set; }

        public string Site { get; set; }

        public string Reference { get; set; }

        public string TaskID { get; set; }

        /// <summary>
        /// Start and end effective values are strings, and no date format is enforced.
        /// </summary>
        public string StartEffective { get; set; }

        public string DataID { get; set; }

        /// <summary>
        /// Quantity is text, so it must be parsed before any arithmetic.
        /// </summary>
        public string QuantityPer { get; set; }

        public string StructureType { get; set; }

        public string EndEffective { get; set; }

        public string Domain { get; set; }

        public string LeadTimeOffset { get; set; }

        public string Remarks { get; set; }

        public string Scrap { get; set; }

        public string Operation { get; set; }

        public string CreateTime { get; set; }

        public string SequenceNumber { get; set; }

        public string FporecastPercent { get; set; }

        public string CreateUser { get; set; }

        public string OptionGroup { get; set; }

        public string Process { get; set; }

        /// <summary>
        /// This is a separate property from Remarks, and each holds its own value.
        /// </summary>
        public string Remark { get; set; }

        public string UID { get; set; }
    }
}
