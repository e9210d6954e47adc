/*
 * Holds one machine's ID, number and description as pass-through properties, plus an
 * auto-implemented Remark, with no validation on any value.
 */
using System.Runtime.CompilerServices;

namespace MESClassLibrary.EFModel
{
    public class tb_Machine
    {
        public string Remark { get; set; }
        private string _machineID;
        private string _machineNo;
        private string _des;
        /// <summary>
        /// MachineID and MachineNo are separate strings; nothing here keeps them in step or unique.
        /// </summary>
        public string MachineID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _machineID;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _machineID = value;
        }
        public string MachineNo {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _machineNo;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _machineNo = value;
        }
        public string Des {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _des;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _des = value;
        }
    }
}
