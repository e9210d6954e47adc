/*
 * Extends the tb_ZPBom entity type with eight extra string properties, each null until a caller
 * sets it.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;

    public class ZPBomModel : tb_ZPBom
    {
        public string StockNo1 { get; set; }

        public string ProductName1 { get; set; }

        public string PartNo1 { get; set; }


        /// <summary>
        /// The same three fields as the group suffixed 1, held separately with nothing linking the
        /// two groups.
        /// </summary>
        public string StockNo2 { get; set; }

        public string ProductName2 { get; set; }

        public string PartNo2 { get; set; }

        public string StationNo { get; set; }

        public string Des { get; set; }


    }
}
