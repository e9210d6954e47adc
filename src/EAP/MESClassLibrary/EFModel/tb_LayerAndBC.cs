/*
 * Holds one row that pairs a numeric layer with a floor, a side and a description, each exposed as
 * a property that only forwards to its private field.
 */
using System;
using System.Runtime.CompilerServices;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// All fields default to null, so a new instance describes nothing until its properties are
    /// set.
    /// </summary>
    public class tb_LayerAndBC
    {
        private string _id;
        /// <summary>
        /// Nullable int, so a row may have no layer; a null read means none was set, not layer
        /// zero.
        /// </summary>
        private Nullable<int> _layer;
        private string _floor;
        private string _side;
        private string _des;
        public string ID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _id;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _id = value;
        }
        public Nullable<int> layer {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _layer;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _layer = value;
        }
        public string floor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _floor;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _floor = value;
        }
        public string side {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _side;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _side = value;
        }
        public string des {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _des;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _des = value;
        }
    }
}
