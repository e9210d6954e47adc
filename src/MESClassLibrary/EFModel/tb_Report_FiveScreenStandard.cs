/*
 * Plain record of one named set of figures: every numeric property is a nullable decimal, so one
 * never set reads null instead of zero, and Remark and Revision sit alongside as free strings.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 五大屏：标准
    /// </summary>
    public class tb_Report_FiveScreenStandard
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public decimal? Alpha { get; set; }
        public decimal? Beta { get; set; }
        public decimal? Gamma { get; set; }
        public decimal? A { get; set; }
        public decimal? AlphaGamma { get; set; }
        public decimal? SA { get; set; }
        public decimal? SAG { get; set; }
        public decimal? SR30 { get; set; }
        public decimal? SR82 { get; set; }
        public decimal? R30 { get; set; }
        public decimal? R82 { get; set; }
        public string Remark { get; set; }
        public string Revision { get; set; }
    }
}
