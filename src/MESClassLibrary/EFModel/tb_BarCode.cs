/*
 * Carries one barcode row as plain settable properties with no behavior; every field is either a
 * string or a nullable value.
 */
namespace MESClassLibrary.EFModel
{
  using System;
  
  public class tb_BarCode
  {
    public string ID { get; set; }
    public string StationID { get; set; }
    public string OneBarCode { get; set; }
    public string BarCode { get; set; }
    public string StockNo { get; set; }
    public Nullable<int> PrintType { get; set; }
    public Nullable<System.DateTime> CreateTime { get; set; }
    public Nullable<System.DateTime> PrintTime { get; set; }
    /// <summary>
    /// IsDel is a nullable int while IsImport is a string, so the two flags are read and compared
    /// differently.
    /// </summary>
    public Nullable<int> IsDel { get; set; }
    public string IsImport { get; set; }
    public string StationID2 { get; set; }
    public string PlanID { get; set; }
  }
}
