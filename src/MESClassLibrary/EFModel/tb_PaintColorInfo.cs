/*
 * Ties a color and stock number to a paint through PaintID, a plain string with no EF relation.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 油漆颜色
    /// </summary>
    public class tb_PaintColorInfo
    {
        public string ID { get; set; }
        public string Color { get; set; }
        public string Paint_No { get; set; }
        public string StockNo { get; set; }
        public string UserID { get; set; }
        public string PaintID { get; set; }
    }
}
