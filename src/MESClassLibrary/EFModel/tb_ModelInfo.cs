/*
 * Maps a mold keyed by ID by convention; tb_Model_Product links it to products through ModelID.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 模具
    /// </summary>
    public class tb_ModelInfo
    {
        public string ID { get; set; }
        /// <summary>
        /// 模具编号
        /// </summary>
        public string ModelNo { get; set; }
        /// <summary>
        /// 模具名称
        /// </summary>
        public string ModelName { get; set; }
        public string Version { get; set; }
        public string ModelLevel { get; set; }
        public string TransType { get; set; }
        /// <summary>
        /// BoardCount and the IsCheck flags are nullable ints with no default here, so unset values
        /// are written as NULL.
        /// </summary>
        public int? BoardCount { get; set; }
        public int? IsCheckCollect { get; set; }
        public int? IsCheckProduct { get; set; }
        public string Remark { get; set; }
        public string PartName { get; set; }
        /// <summary>
        /// EditUser and EditOn are set only by callers.
        /// </summary>
        public string EditUser { get; set; }
        public DateTime? EditOn { get; set; }
    }
}
