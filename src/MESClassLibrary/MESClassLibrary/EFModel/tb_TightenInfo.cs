/*
 * Holds one record under a long ID and a barcode: an unnumbered IsOK flag, then seven numbered
 * groups of an IsOK flag, a torque and an angle, and a creation time. The class only carries
 * values and checks nothing.
 */
namespace MESClassLibrary.EFModel
{
    using System;
    
    public class tb_TightenInfo
    {
        public long ID { get; set; }
        public string BarCode { get; set; }
        /// <summary>
        /// The unnumbered IsOK is a separate column from IsOK1 to IsOK7, and nothing here derives
        /// one from the others, so each must be set on its own.
        /// </summary>
        public Nullable<int> IsOK { get; set; }
        public Nullable<int> IsOK1 { get; set; }
        public Nullable<int> IsOK2 { get; set; }
        public Nullable<int> IsOK3 { get; set; }
        public Nullable<int> IsOK4 { get; set; }
        public Nullable<int> IsOK5 { get; set; }
        public Nullable<int> IsOK6 { get; set; }
        public Nullable<int> IsOK7 { get; set; }
        /// <summary>
        /// Torque and angle readings are nullable doubles, so a missing reading stays null rather
        /// than 0. Torque1 and Angle1 go with IsOK1 only by their shared number.
        /// </summary>
        public Nullable<double> Torque1 { get; set; }
        public Nullable<double> Torque2 { get; set; }
        public Nullable<double> Torque3 { get; set; }
        public Nullable<double> Torque4 { get; set; }
        public Nullable<double> Torque5 { get; set; }
        public Nullable<double> Torque6 { get; set; }
        public Nullable<double> Torque7 { get; set; }
        public Nullable<double> Angle1 { get; set; }
        public Nullable<double> Angle2 { get; set; }
        public Nullable<double> Angle3 { get; set; }
        public Nullable<double> Angle4 { get; set; }
        public Nullable<double> Angle5 { get; set; }
        public Nullable<double> Angle6 { get; set; }
        public Nullable<double> Angle7 { get; set; }
        public Nullable<System.DateTime> CreateTime { get; set; }
    }
}
