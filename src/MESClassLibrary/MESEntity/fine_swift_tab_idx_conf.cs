/*
 * Pairs a table key with an allot rule string.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_swift_tab_idx_conf
    {
        public string tableKey { get; set; }
        public string allotRule { get; set; }
    }
}
