/*
 * Extends the tb_Operator entity with a settable StationNo string beside its inherited members.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class OperatorModel : tb_Operator
    {
        public string StationNo
        { get; set; }
    }
}
