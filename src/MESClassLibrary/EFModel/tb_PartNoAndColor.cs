/*
 * Holds one pairing of two part numbers with a color ID, each kept as a string in its own field
 * behind a pass-through property.
 */
namespace MESClassLibrary.EFModel
{
    public class tb_PartNoAndColor
    {
        private string id;
        private string partNo1;
        private string partNo2;
        private string colorID;

        public string ID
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
        


        /// <summary>
        /// PartNo1 and PartNo2 are independent. Nothing here requires them to differ, to be set
        /// together or to be non-null.
        /// </summary>
        public string PartNo1
        {
            get
            {
                return this.partNo1;
            }
            set
            {
                this.partNo1 = value;
            }
        }
        


        public string PartNo2
        {
            get
            {
                return this.partNo2;
            }
            set
            {
                this.partNo2 = value;
            }
        }
        


        /// <summary>
        /// ColorID is only a string, and nothing checks that it matches any color record.
        /// </summary>
        public string ColorID
        {
            get
            {
                return this.colorID;
            }
            set
            {
                this.colorID = value;
            }
        }
    }
}
