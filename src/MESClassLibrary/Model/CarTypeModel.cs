/*
 * Plain car type record carrying both the manufacturer's ID and name, with optional creation and
 * update times.
 */
using System;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// 车型（含厂商名称）
    /// </summary>
    public class CarTypeModel
    {
        public string ID { get; set; }
        public string CarTypeName { get; set; }
        public string ManufacturerID { get; set; }
        public string ManufacturerName { get; set; }
        public DateTime? CreateTime { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
