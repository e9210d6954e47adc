/*
 * Holds two strings, valueField and textField, as one select entry.
 */
using System.Web;

namespace MESClassLibrary.Model
{
    public class SelectModel
    {
        public string valueField { get; set; }
        public string textField { get; set; }
    }
}
