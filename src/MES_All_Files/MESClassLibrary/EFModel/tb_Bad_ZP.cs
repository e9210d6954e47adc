/*
 * Holds one record that marks a film-coated product's tray position as scrap for a production
 * plan. It is plain get/set properties over private fields, with no checks, defaults or logic of
 * its own.
 */
namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 标记要报废的贴膜放置铁框的位置
    /// </summary>
    public class tb_Bad_ZP
    {
        /// <summary>
        /// Every backing field starts as null, because each one is a string or a nullable DateTime.
        /// An instance made with the default constructor therefore has no key, plan, position,
        /// reason or time until each is set.
        /// </summary>
        private string _ID;
        private string _PlanID;
        private string _BadPosition;
        private string _BadReason;
        private System.Nullable<System.DateTime> _CreateTime;

        /// <summary>
        /// 主键ID
        /// </summary>
        public string ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                this._ID = value;
            }
        }

        /// <summary>
        /// 生产工单的计划ID
        /// </summary>
        public string PlanID
        {
            get
            {
                return this._PlanID;
            }
            set
            {
                this._PlanID = value;
            }
        }

        /// <summary>
        /// 要废弃的贴膜产品所在盘里的位置
        /// </summary>
        public string BadPosition
        {
            get
            {
                return this._BadPosition;
            }
            set
            {
                this._BadPosition = value;
            }
        }

        /// <summary>
        /// 废弃的原因
        /// </summary>
        public string BadReason
        {
            get
            {
                return this._BadReason;
            }
            set
            {
                this._BadReason = value;
            }
        }

        /// <summary>
        /// 插入时间
        /// </summary>
        public System.Nullable<System.DateTime> CreateTime
        {
            // Returns null until a value is assigned, because nothing here fills in the current
            // time.
            get
            {
                return this._CreateTime;
            }
            set
            {
                this._CreateTime = value;
            }
        }
    }
}
