/*
 * Entity Framework entity for a place row, with string properties for place, factory, name and
 * description that each read and write their own private field, plus an auto-implemented Remarks.
 */
namespace MESClassLibrary.EFModel
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    
public partial class tb_Place
{
    public string Remarks { get; set; }
    /// <summary>
    /// The Key attribute makes PlaceID the primary key Entity Framework uses to identify each row.
    /// </summary>
    [Key]
    public string PlaceID { get => placeId; set => placeId = value; }
    public string FactoryID { get => factoryId; set => factoryId = value; }
    public string PlaceName { get => placeName; set => placeName = value; }
    public string Des { get => des; set => des = value; }
    private string placeId;
    private string factoryId;
    private string placeName;
    private string des;
}
}
