/*
 * Backup entity tying a product ID to packing layer settings, with layer nullable and the
 * remaining fields stored as text.
 */
namespace MESClassLibrary.EFModel
{
    /// <summary>
    /// 包装--层单层多层区分 条码是否加中缀
    /// </summary>
    public class tb_LayerAndBC_bak
    {
        public string ID { get; set; }

        public int? layer { get; set; }

        public string floor { get; set; }

        public string side { get; set; }

        public string des { get; set; }

        public string ProductId { get; set; }

    }
}
