/*
 * Holds a list of string categories and two lists of double values, QualifiedData and TargetData.
 */
using System.Collections.Generic;

namespace MESClassLibrary.Model
{
    public class QualifiedMonthModel
    {
        public List<string> categories { get; set; }
        public List<double> QualifiedData { get; set; }
        public List<double> TargetData { get; set; }
    }
}
