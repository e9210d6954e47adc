/*
 * Holds six string values for one paint color entry: an ID, a type, a color, a paint number, a
 * stock number and a user ID. Every property reads and writes its own field with no checks.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_PaintColorInfo_bak
    {
        private string id;
        private string type;
        private string color;
        private string paintNo;
        private string stockNo;
        /// <summary>
        /// All fields here are strings that default to null, and nothing in this class fills them
        /// in.
        /// </summary>
        private string userID;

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
        


        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }
        


        public string Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
            }
        }
        


        /// <summary>
        /// The property name Paint_No differs from its field paintNo, so anything that matches
        /// values by property name sees Paint_No.
        /// </summary>
        public string Paint_No
        {
            get
            {
                return this.paintNo;
            }
            set
            {
                this.paintNo = value;
            }
        }
        


        public string StockNo
        {
            get
            {
                return this.stockNo;
            }
            set
            {
                this.stockNo = value;
            }
        }
        


        public string UserID
        {
            get
            {
                return this.userID;
            }
            set
            {
                this.userID = value;
            }
        }
    }
}
