/*
 * Plain record linking a station number to a plan ID, keyed by an int.
 */
namespace MESClassLibrary.EFModel
{
	public class tb_Punch_Proucting
    {
       public int ID{ get; set; }
       public string StationNo{ get; set; }
       public string PlanID{ get; set; }
    }
}
