namespace MESClassLibrary.Model
{
    public class PunchRecordModel
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// BarCode
        /// </summary>
        public string BarCode { get; set; }
    }
}
