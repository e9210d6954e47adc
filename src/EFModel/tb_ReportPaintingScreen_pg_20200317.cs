namespace MESClassLibrary.EFModel
{
    public class tb_ReportPaintingScreen_pg_20200317
    {
        /// <summary>
        ///颜色
        /// </summary>
        public string color { get; set; }
        /// <summary>
        /// 产品型号
        /// </summary>
        public string productInfo { get; set; }
        /// <summary>
        /// 总喷漆数
        /// </summary>
        public int sumNum { get; set; }
        /// <summary>
        /// 检验前一次合格数
        /// </summary>
        public int hgNum { get; set; }

        /// <summary>
        /// 缺陷1
        /// </summary>
        public string DefectName1 { get; set; }

        /// <summary>
        /// 缺陷1比
        /// </summary>
        public decimal defectRate1 { get; set; }

        /// <summary>
        /// 缺陷2
        /// </summary>
        public string DefectName2 { get; set; }

        /// <summary>
        /// 缺陷2比
        /// </summary>
        public decimal? defectRate2 { get; set; }

        /// <summary>
        /// 缺陷3
        /// </summary>
        public string DefectName3 { get; set; }

        /// <summary>
        /// 缺陷3比
        /// </summary>
        public decimal? defectRate3 { get; set; }

        /// <summary>
        /// 缺陷4
        /// </summary>
        public string DefectName4 { get; set; }

        /// <summary>
        /// 缺陷4比
        /// </summary>
        public decimal? defectRate4 { get; set; }

        /// <summary>
        /// 缺陷5
        /// </summary>
        public string DefectName5 { get; set; }

        /// <summary>
        /// 缺陷5比
        /// </summary>
        public decimal? defectRate5 { get; set; }
    }
}
