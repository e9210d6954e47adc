/*
 * Extends the tb_Paint_Bucket entity with settable paint and bucket code and name strings, adding
 * no logic.
 */
using MESClassLibrary.EFModel;

namespace MESClassLibrary.Model
{
    public class Paint_BucketModel: tb_Paint_Bucket
    {
        public string PaintCode
        { get; set; }
        public string PaintName
        { get; set; }
        public string BucketCode
        { get; set; }
        public string BucketName
        { get; set; }
    }
}
