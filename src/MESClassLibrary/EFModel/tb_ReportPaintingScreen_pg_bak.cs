/*
 * Plain record of per-color totals with up to five named defects and their rates.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_ReportPaintingScreen_pg_bak
    {
        public string color { get; set; }
        public string productInfo { get; set; }
        public int sumNum { get; set; }
        public int hgNum { get; set; }
        public string DefectName1 { get; set; }
        /// <summary>
        /// defectRate1 is a plain decimal, so it reads 0 when unset, while defectRate2 to
        /// defectRate5 are nullable and read null.
        /// </summary>
        public decimal defectRate1 { get; set; }
        public string DefectName2 { get; set; }
        public decimal? defectRate2 { get; set; }
        public string DefectName3 { get; set; }
        public decimal? defectRate3 { get; set; }
        public string DefectName4 { get; set; }
        public decimal? defectRate4 { get; set; }
        public string DefectName5 { get; set; }
        public decimal? defectRate5 { get; set; }
    }
}
