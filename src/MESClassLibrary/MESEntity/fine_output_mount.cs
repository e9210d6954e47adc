/*
 * A mount target that names a folder entry by id, name and string form, plus a description.
 */
namespace MESClassLibrary.EFModel
{
    public class fine_output_mount
    {
        public string id { get; set; }
        public string description { get; set; }
        public string folderEntryID { get; set; }
        public string folderEntryName { get; set; }
        public string folderEntryStr { get; set; }
    }
}
