/*
 * Plain record of one inspection result for a barcode, with location, project, side, station and
 * damage position kept as text.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_ReportF1
    {
        public long ID { get; set; }

        public string Location { get; set; }
        public string Project { get; set; }
        public string barCode { get; set; }
        public string side { get; set; }
        public string inspectResult { get; set; }
        public string reason { get; set; }
        public System.DateTime? createTime { get; set; }
        /// <summary>
        /// inspectTimes is a string, so any count in it must be parsed before comparing.
        /// </summary>
        public string inspectTimes { get; set; }
        public string remark1 { get; set; }
        public string weizhi { get; set; }
        public string station { get; set; }
        public string damnPosition { get; set; }
        public string remark2 { get; set; }
    }
}
