/*
 * Plain record of per-color totals. The rate strings are set apart from the int counts, and
 * nothing here derives them.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_ReportPaintingScreen_bak
    {
        public string color { get; set; }
        public string productInfo { get; set; }
        public int sumNum { get; set; }
        public int oncePassNum { get; set; }
        public string oncePassRate { get; set; }
        public int sumPassNum { get; set; }
        public string sumPassRate { get; set; }
    }
}
