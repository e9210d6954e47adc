/*
 * Holds an integer ID, an address string and a description, each behind a property that passes its
 * field straight through.
 */
namespace MESClassLibrary.EFModel
{
    public class tb_PLC_Mould
    {
        private int id;
        private string address;
        private string des;

        /// <summary>
        /// ID is an int rather than a string, so an unassigned instance reads 0, not null.
        /// </summary>
        public int ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }
        


        public string Address
        {
            get
            {
                return this.address;
            }
            set
            {
                this.address = value;
            }
        }
        


        public string Des
        {
            get
            {
                return this.des;
            }
            set
            {
                this.des = value;
            }
        }
    }
}
