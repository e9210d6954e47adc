/*
 * Adds two name strings to tb_Bom, so an instance can be passed wherever a tb_Bom is expected.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// BOM（含零件名称）
    /// </summary>
    public class BomModel : EFModel.tb_Bom
    {
        public string ProductName1 { get; set; }
        public string ProductName2 { get; set; }
    }
}
