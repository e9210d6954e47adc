/*
 * Holds a string GID, an integer ID and a DeviceNo string as plain get/set properties, with no
 * base class and no validation.
 */
namespace MESClassLibrary.Model
{
    public class WeightRecordModel
    {
        private string gid;

        public string GID
        {
            get { return gid; }
            set { gid = value; }
        }
        /// <summary>
        /// GID and ID are stored independently, and nothing here keeps the two identifiers
        /// consistent with each other.
        /// </summary>
        private int id;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string deviceNo;

        public string DeviceNo
        {
            get { return deviceNo; }
            set { deviceNo = value; }
        }
    }
}
