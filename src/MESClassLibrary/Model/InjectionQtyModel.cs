namespace MESClassLibrary.Model
{
    /// <summary>
    /// All three counts are plain ints that default to 0. Nothing here keeps MarketCount equal to
    /// ProductCount minus BadCount, so each must be filled.
    /// </summary>
    public class InjectionQtyModel
    {
    	/// <summary>
	    /// 统计ID
	    /// </summary>
        public string ID { get; set; }
    	/// <summary>
	    /// 计划ID
	    /// </summary>
        public string PlanID { get; set; }
    	/// <summary>
	    /// 工站ID
	    /// </summary>
        public string StationID { get; set; }
    	/// <summary>
	    /// 生产日期
	    /// </summary>
        public string ProductDate { get; set; }
    	/// <summary>
	    /// 班别
	    /// </summary>
        public string ClassName { get; set; }
    	/// <summary>
	    /// 库位号
	    /// </summary>
        public string StockNo { get; set; }
    	/// <summary>
	    /// 产品料号
	    /// </summary>
        public string PartNo { get; set; }
    	/// <summary>
	    /// 总产量
	    /// </summary>
        public int ProductCount { get; set; }
    	/// <summary>
	    /// 不良品数量
	    /// </summary>
        public int BadCount { get; set; }
    	/// <summary>
	    /// 合格品数量
	    /// </summary>
        public int MarketCount { get; set; }
	}
}
