/*
 * Extends tb_CommonlyInspection with one extra settable string, InspectionContent, adding no
 * logic.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class CommonlyInspectionModel: tb_CommonlyInspection
    {        
        public string InspectionContent
        { get; set; }


    }
}
