using System;
using System.ComponentModel.DataAnnotations;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 序列条码唯一表
    /// </summary>
    public class tb_BarCodeUnique
    {
        /// <summary>
        /// 序列条码
        /// </summary>
        public string OneBarCode { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime? AddTime { get; set; }

    }
}
