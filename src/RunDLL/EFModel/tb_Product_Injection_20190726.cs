/******************* *************** *******************
 * *
 * 该文件是通过T4模版文件自动生成的，
 * 在对数据表字段进行修改时，
 * 因注意EFTable.cs文件不会被重新生成。
 * 以免您的修改丢失，采用最外层派生类型
 * 来实现设计需求。
 * *
 * *******************************************************/
using System;


namespace MESClassLibrary.EFModel
{
	/// <summary>
	/// 注塑机台生产记录表
	/// 用于生成一张单位时间内的记录表，在前端保存入库信息
	/// </summary>
	public partial class tb_Product_Injection_20190726
	{
        #region 字段信息
        /// <summary>
        /// [wABmIPrhlxzz5612EaMyig==]
        /// </summary>
        public string ID { get; set; }

		/// <summary>
		/// 机台编号
        /// [DplhTyRJYKJbilqRarkKuA==]
        /// </summary>
        public string StationID { get; set; }

		/// <summary>
		/// 生产日期
		/// 对应日数据
        /// [qNyxqdpG34VLPaepUT9fOA==]
        /// </summary>
        public string ProductDate { get; set; }

		/// <summary>
		/// 班次
		/// 早班1
        /// 中班2
        /// 夜班3
		/// [vxcU9FRh2bhfemfH3i06Ng==]
        /// </summary>
        public string ClassName { get; set; }

		/// <summary>
		/// 入库编号
		/// 改批号是包括 日期（2019-07-26） + 机号（88） + 班次（1：表示早班） +产品编号
		/// 对应：tb_StockIn 表，通过该ID数据做累加写入数据表
		/// [l6nUSFaA6Ar9nD8pPtmlzQ==]
        /// </summary>
        public string StockNo { get; set; }

		/// <summary>
		/// 产品编号
		/// 无为空
		/// [YP+VYLvwOv+bssiFZfI4HZlBBXIiHPEY]
        /// </summary>
        public string PartNo { get; set; }

		/// <summary>
		/// 生产数量
		/// 允许负数，冲红数
        /// [6O8rQNquI8Ad8j3FCSPQAg==]
        /// </summary>
        public Nullable<int> ProductCount { get; set; }

		/// <summary>
		/// 坏品数量
		/// [6O8rQNquI8Ad8j3FCSPQAg==]
        /// </summary>
        public Nullable<int> BadCount { get; set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// 注塑机台生产记录表
        /// 用于生成一张单位时间内的记录表，在前端保存入库信息
        /// EF实体信息类
        /// </summary>
        public tb_Product_Injection_20190726()
		{
			this.OnCreated();
		}
        #endregion

        #region 扩展自定义业务方法
        /// <summary>
        /// [wABmIPrhlxzz5612EaMyig==]
        /// </summary>
        partial void OnCreated();
        #endregion
	
	}

}
