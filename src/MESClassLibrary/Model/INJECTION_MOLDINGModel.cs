/*
 * Declares an empty model class that adds no fields, properties or methods of its own.
 */
namespace MESClassLibrary.Model
{
    public class INJECTION_MOLDINGModel
    {
	}
}
