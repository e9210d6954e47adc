/*
 * Maps one row keyed by an int ID that ties a stock number to a print code, both text of up to 50
 * characters.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.Spatial;

    public class tb_PrintConfig
    {
        [Key]
        public int ID { get; set; }

        [StringLength(50)]
        public string StockNo { get; set; }

        /// <summary>
        /// 1 白胶 2为色胶 3总成 4包装色胶 5 同心枚
        /// </summary>
        [StringLength(50)]
        public string PrintCode { get; set; }
    }
}
