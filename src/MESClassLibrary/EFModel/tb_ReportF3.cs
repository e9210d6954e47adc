/*
 * Plain record counting occurrences of a reason per location and project. num may be null.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_ReportF3
    {
        public int ID { get; set; }
        public string Location { get; set; }
        public string Project { get; set; }
        public string reason{ get; set; }
        public int? num { get; set; }
    }
}
