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
	/// 产品入库表
	/// 非常重要的表，一旦修改非常麻烦
	/// [W8nKDwFhbnKTs+Ok/GgMpYqwEsVwj/2TT+56rDNRwExkwPVirC91]
	/// </summary>
	public partial class tb_ProductSotckIn
	{
        #region 字段信息
        /// <summary>
		/// 入库单号
		/// 入库操作的凭据号码
        /// 非唯一，分多次入库仍可使用同一个ID值，一般是日期+编号
        /// 成品仓：<日期+3位顺序码>
        /// 物料仓：<物料部订单号>
        /// [5/+apXRIvq5C+p+WYvkPpcXbaM0K6G3j]
        /// [rRpeRwn1S8XK6fIi8QFXZg==]
        /// </summary>
        public string ID { get; set; }

		/// <summary>
		/// 条码编号
		/// 产品的唯一序号编码，典型结构：物料代码+货架代码+顺序码
        /// 后退后，根据该值重新制作标签
        /// [DplhTyRJYKJbilqRarkKuA==]
        /// </summary>
        public string BarCode { get; set; }

		/// <summary>
		/// 产品名称
        /// [6a30+DXJFB1tEWSImu+BjcP9H8lmsIDY]
        /// </summary>
        public string ProductName { get; set; }

		/// <summary>
		/// 入库时间
		/// [O90mj+ED1Eu9xSgxVtlrwp1tu/L83MNf]
        /// </summary>
        public Nullable<DateTime> CreateTime { get; set; }

        #endregion

        #region 构造函数
        /// <summary>
        /// 产品入库表
        /// [W8nKDwFhbnKTs+Ok/GgMpYqwEsVwj/2TT+56rDNRwExkwPVirC91]
        /// EF实体信息类
        /// </summary>
        public tb_ProductSotckIn()
		{
			this.OnCreated();
		}
        #endregion

        #region 扩展自定义业务方法
        /// <summary>
        /// [W8nKDwFhbnKTs+Ok/GgMpYqwEsVwj/2TT+56rDNRwExkwPVirC91]
        /// </summary>
        partial void OnCreated();
        #endregion
	
	}

}
