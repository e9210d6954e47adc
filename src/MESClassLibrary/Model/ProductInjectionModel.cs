/*
 * Extends EFModel.tb_Product_Injection with a station number, a real cycle value and two weights,
 * each a plain get/set property over a private field.
 */
namespace MESClassLibrary.Model
{
    public class ProductInjectionModel: EFModel.tb_Product_Injection
    {
        string stationNo;

        public string StationNo
        {
            get { return stationNo; }
            set { stationNo = value; }
        }
        /// <summary>
        /// RealCycle is decimal while JK_Weight and Waste_Weight are double, so arithmetic mixing
        /// them needs an explicit cast, and all three read 0 until set.
        /// </summary>
        private decimal realCycle;

        public decimal RealCycle
        {
            get { return realCycle; }
            set { realCycle = value; }
        }
        double jK_Weight;

        public double JK_Weight
        {
            get { return jK_Weight; }
            set { jK_Weight = value; }
        }
        double waste_Weight;

        public double Waste_Weight
        {
            get { return waste_Weight; }
            set { waste_Weight = value; }
        }
    }
}
