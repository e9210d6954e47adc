/*
 * Holds one snapshot of report values keyed by ID by convention. Every member except CreateTime is
 * a string, so numbers, rates and coordinates are stored and read as text and must be parsed
 * before arithmetic or sorting; as text, "10" sorts before "9".
 */
using System;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 五大屏报表
    /// </summary>
    public class tb_Report_FiveScreen
    {
        public string ID { get; set; }
        public string name { get; set; }
        public DateTime? CreateTime { get; set; }
        public string DownInspectionTimeA { get; set; }
        /// <summary>
        /// Apart from ID, name and CreateTime, every column ends in A; renaming a property changes
        /// the column EF looks for, so names must match the table exactly.
        /// </summary>
        public string QCOutaPassFPYSumDayBoxNumA { get; set; }
        public string SFCOutaPassFPYSumDayBoxNumA { get; set; }
        public string SFCOutaPassFPYSumDayHourNumA { get; set; }
        public string SFCOutaPassFPYQualifiedSumBoxNumA { get; set; }
        public string SFCOutaPassFPYQualifiedSumHourNumA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumBoxNumA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumA { get; set; }
        /// <summary>
        /// These seven columns add the suffixes Problem, Station, Person, Overhaul, Inspection,
        /// Materials and Other to SFCOutaPassFPYNotQualifiedSumHourNum; the
        /// SFCOutNonstandardOutSumPieceNum group below repeats the same seven.
        /// </summary>
        public string SFCOutaPassFPYNotQualifiedSumHourNumProblemA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumStationA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumPersonA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumOverhaulA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumInspectionA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumMaterialsA { get; set; }
        public string SFCOutaPassFPYNotQualifiedSumHourNumOtherA { get; set; }
        /// <summary>
        /// Like every other column here these four are strings, so a count and a content field look
        /// alike to EF.
        /// </summary>
        public string TechnicalStandardsStipulateSumA { get; set; }
        public string TechnicalStandardsIllegalSumA { get; set; }
        public string TechnicalStandardsIllegalContentA { get; set; }
        public string TechnicalStandardsIllegalImprovementSumA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumProblemA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumStationA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumPersonA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumOverhaulA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumInspectionA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumMaterialsA { get; set; }
        public string SFCOutNonstandardOutSumPieceNumOtherA { get; set; }
        /// <summary>
        /// ReadyPackageCoordinate and ReadyPackageInLineCoordinate below use the same X and Y
        /// pairing, also as strings.
        /// </summary>
        public string CoordinateValueXA { get; set; }
        public string CoordinateValueYA { get; set; }
        public string ProBufferRateA { get; set; }
        public string ProBufferContentA { get; set; }
        public string ProBufferCarAllTimeA { get; set; }
        public string ProBufferCarFillingTimeA { get; set; }
        public string LineSizeA { get; set; }
        public string LineMoveA { get; set; }
        public string ReadyPackageCoordinateXA { get; set; }
        public string ReadyPackageCoordinateYA { get; set; }
        public string ReadyPackageCapacityA { get; set; }
        public string ReadyPackageOccupationA { get; set; }
        public string ReadyPackageStayTimeA { get; set; }
        public string ReadyPackageTransferTimeA { get; set; }
        public string ReadyPackageContentA { get; set; }
        public string ReadyPackageInLineCoordinateXA { get; set; }
        public string ReadyPackageInLineCoordinateYA { get; set; }
    }
}
