/*
 * Describes one line: its code, the code of the area it belongs to, a name and a description, plus
 * a free remark. LineID, PlaceID, LineName and Des forward to private fields through non-inlined
 * accessors, while Remark is an auto-property, so it behaves the same for callers but has no named
 * field of its own. No value is validated.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Runtime.CompilerServices;

namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 线别信息表
    /// </summary>
    public class tb_Line
    {
        /// <summary>
        /// Remark is declared before the fields and is the only property without a hand-written
        /// backing field; it still starts out null.
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 线别编码
        /// </summary>
        private string _lineID;
        /// <summary>
        /// 区域编码
        /// </summary>
        private string _placeID;
        /// <summary>
        /// 线别名称
        /// </summary>
        private string _lineName;
        /// <summary>
        /// 线别描述
        /// </summary>
        private string _des;
        /// <summary>
        /// 线别编码
        /// </summary>
        public string LineID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lineID;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _lineID = value;
        }
        /// <summary>
        /// 区域编码
        /// </summary>
        public string PlaceID {
            // PlaceID is only a stored code; this class does not check that the area it names
            // exists.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _placeID;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _placeID = value;
        }
        /// <summary>
        /// 线别名称
        /// </summary>
        public string LineName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lineName;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _lineName = value;
        }
        /// <summary>
        /// 线别描述
        /// </summary>
        public string Des {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _des;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _des = value;
        }
    }
}
