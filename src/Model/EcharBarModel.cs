using System;
using System.Collections.Generic;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 返回echar柱形图要用的数据
    /// </summary>
    public class EcharBarModel
    {
        /// <summary>
        /// X轴的数据
        /// </summary>
        public List<string> categories { get; set; }
        /// <summary>
        /// 合格数据
        /// </summary>
        public List<Double> QualifiedData { get; set; }
        /// <summary>
        /// 目标数据
        /// </summary>
        public List<Double> TargetData { get; set; }
    }
}
