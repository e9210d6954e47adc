/*
 * Maps an operator assigned to a station, keyed by OperatorID as declared in WELVENEXEntities.
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 操作员
    /// </summary>
    public class tb_Operator
    {
        public string OperatorID { get; set; }
        public string OperatorNo { get; set; }
        public string StationID { get; set; }
        public string OperatorName { get; set; }
        public string Psw { get; set; }
    }
}
