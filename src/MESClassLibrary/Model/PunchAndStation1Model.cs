/*
 * Extends tb_PunchAndStation with a station number and fourteen fixed pairs of part number and
 * product name. Each pair shares its index suffix, so PartNo3 belongs with ProductName3. The class
 * holds data only, and callers fill and read the slots.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    /// <summary>
    /// Named PunchAndStationModel1, so it sits beside PunchAndStationModel in the same namespace
    /// without a name clash.
    /// </summary>
    public class PunchAndStationModel1:tb_PunchAndStation
    {
        /// <summary>
        /// 工位号
        /// </summary>
        public string StationNo { get; set; }

        /// <summary>
        /// The slots are fixed properties, not a list, so a fifteenth pair would need two new
        /// properties and every slot must be addressed by name.
        /// </summary>
        public string PartNo1 { get; set; }
        public string ProductName1 { get; set; }

        public string PartNo2 { get; set; }
        public string ProductName2 { get; set; }

        public string PartNo3 { get; set; }
        public string ProductName3 { get; set; }

        public string PartNo4 { get; set; }
        public string ProductName4 { get; set; }

        public string PartNo5 { get; set; }
        public string ProductName5 { get; set; }

        public string PartNo6 { get; set; }
        public string ProductName6 { get; set; }

        public string PartNo7 { get; set; }
        public string ProductName7 { get; set; }

        public string PartNo8 { get; set; }
        public string ProductName8 { get; set; }

        public string PartNo9 { get; set; }
        public string ProductName9 { get; set; }

        public string PartNo10 { get; set; }
        public string ProductName10 { get; set; }

        public string PartNo11 { get; set; }
        public string ProductName11 { get; set; }

        public string PartNo12 { get; set; }
        public string ProductName12 { get; set; }

        public string PartNo13 { get; set; }
        public string ProductName13 { get; set; }

        public string PartNo14 { get; set; }
        public string ProductName14 { get; set; }

    }
}
