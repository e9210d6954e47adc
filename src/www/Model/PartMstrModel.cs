using System.Web;

namespace MESClassLibrary.Model
{
    public class PartMstrModel
    {
        /// <summary>
        /// 唯一值主键
        /// </summary>
        public string GUID { get; set; }
        /// <summary>
        /// 零件编码
        /// </summary>
        public string PartCode { get; set; }
        /// <summary>
        /// 描述一
        /// </summary>
        public string Desc1 { get; set; }
        /// <summary>
        /// 描述二
        /// </summary>
        public string Desc2 { get; set; }
        /// <summary>
        /// 计量单位
        /// </summary>
        public string Um { get; set; }
        /// <summary>
        /// 线路
        /// </summary>
        public string ProdLine { get; set; }
        /// <summary>
        /// 添加日期
        /// </summary>
        public string AddDate { get; set; }
        /// <summary>
        /// 零件类型
        /// </summary>
        public string PartType { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        public string Qgrade { get; set; }
        public string InventoryCode { get; set; }
        /// <summary>
        /// UUID
        /// </summary>
        public string UID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 采集单唯一流水号
        /// </summary>
        public string TaskID { get; set; }
        /// <summary>
        /// 域
        /// </summary>
        public string Domain { get; set; }
        /// <summary>
        /// 生产单元
        /// </summary>

        public string Site { get; set; }

    }
}
