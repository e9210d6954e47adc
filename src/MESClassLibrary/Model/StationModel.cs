/*
 * Extends the station entity with a single added line name string.
 */
namespace MESClassLibrary.Model
{
    using MESClassLibrary.EFModel;
    using Newtonsoft.Json;

    public class StationModel : tb_Station
    {
        public string LineName { get; set; }
    }
}
