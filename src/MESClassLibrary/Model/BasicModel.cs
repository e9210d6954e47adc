/*
 * Holds only an ID and an UpdateUserID, both null until set.
 */
namespace MESClassLibrary.Model
{
    /// <summary>
    /// 模型基类
    /// </summary>
    public class BasicModel
    {
        public string ID { get; set; }
        public string UpdateUserID { get; set; }
    }
}
