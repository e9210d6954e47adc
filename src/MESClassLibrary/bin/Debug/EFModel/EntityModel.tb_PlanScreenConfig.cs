/*
 * Entity Framework entity for a plan screen configuration row, whose string properties for ID, IP,
 * station number and description each wrap a private field.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
public partial class tb_PlanScreenConfig
{
    /// <summary>
    /// ID is the entity's primary key, so each row needs its own value.
    /// </summary>
    [Key]
    public string ID { get => id; set => id = value; }
    public string IP { get => ip; set => ip = value; }
    public string StationNo { get => stationNo; set => stationNo = value; }
    public string Des { get => des; set => des = value; }
    private string id;
    private string ip;
    private string stationNo;
    private string des;
}
}
