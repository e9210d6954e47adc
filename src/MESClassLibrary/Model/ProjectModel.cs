/*
 * Adds a Location string to everything ProjectModel inherits from tb_Project.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class ProjectModel : tb_Project
    {
        public string Location { get; set; }
    }
}
