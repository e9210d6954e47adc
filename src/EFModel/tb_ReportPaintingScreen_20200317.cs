namespace MESClassLibrary.EFModel
{
    public class tb_ReportPaintingScreen_20200317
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
        /// 一次检合格数
        /// </summary>
        public int oncePassNum { get; set; }
        /// <summary>
        /// 一次合格率
        /// </summary>
        public string oncePassRate { get; set; }
        /// <summary>
        /// 总说检合格品数
        /// </summary>
        public int sumPassNum { get; set; }
        /// <summary>
        /// 总合格率
        /// </summary>
        public string sumPassRate { get; set; }
    }
}
