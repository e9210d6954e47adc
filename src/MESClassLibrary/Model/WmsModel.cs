/*
 * Declares an empty model type with no properties or behaviour.
 */
namespace MESClassLibrary.Model
{
    public class WmsModel
    {
    }
}
