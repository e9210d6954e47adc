/*
 * Holds a BomID paired with two part-number strings, with no behavior.
 */
namespace MESClassLibrary.EFModel
{
  public class tb_Bom_20190726
  {
    public string BomID { get; set; }
    public string PartNo1 { get; set; }
    public string PartNo2 { get; set; }
  }
}
