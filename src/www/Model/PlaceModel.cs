/*
 * Extends the tb_Place entity with a FactoryName text field.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class PlaceModel : tb_Place
    {
        public string FactoryName { get; set; }
    }
}
