using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 供漆工位
    /// </summary>
    public class tb_PaintColorInfo_20240226
    {
        public string ID { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        public string Color { get; set; }

        /// <summary>
        /// 漆号
        /// </summary>
        public string Paint_No { get; set; }

        /// <summary>
        /// 物料编码
        /// </summary>
        public string StockNo { get; set; }

        /// <summary>
        /// 操作用户
        /// </summary>
        public string UserID { get; set; }

        public string PaintID { get; set; }

    }
}
