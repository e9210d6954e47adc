/*
 * Holds an integer ID plus Address and Des strings as plain get/set properties, with no base class
 * and no validation.
 */
namespace MESClassLibrary.Model
{
    public class PLCMouldModel
    {
        /// <summary>
        /// ID reads 0 until set, and both strings read null.
        /// </summary>
        private int id;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private string address;

        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        private string des;

        public string Des
        {
            get { return des; }
            set { des = value; }
        }
    }
}
