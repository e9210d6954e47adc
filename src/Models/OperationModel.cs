/*
 * Groups an operator ID, station ID, number, name, password and description as settable strings,
 * with no logic.
 */
namespace MESClassLibrary.Model
{
    public class OperationModel
    {
        public string OperatorID { get; set; }
        public string StationID { get; set; }
        public string OperatorNo { get; set; }
        public string OperatorName { get; set; }
        public string OperatorPsw { get; set; }
        public string Des { get; set; }
    }
}
