/*
 * Holds one paint record: string codes for the paint, its unit and car model, a name and a model,
 * plus nullable flags, a creation time and a user ID. Each property passes straight through to a
 * private field. Values are stored and returned exactly as given, null included.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_PaintInfo_bak
    {
        private string id;
        private string paintCode;
        private string paintName;
        private string paintModel;
        private string unitCode;
        private string carModelCode;
        /// <summary>
        /// isUsing and isPaint are int?, so an unset flag reads as null rather than 0. The setters
        /// accept any integer.
        /// </summary>
        private int? isUsing;
        /// <summary>
        /// This is nullable, so a record built without a creation time keeps null here rather than
        /// a default date.
        /// </summary>
        private DateTime? createTime;
        private string userID;
        private int? isPaint;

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
        /// PaintCode, PaintName and PaintModel are separate strings, and nothing here checks any
        /// link between them.
        /// </summary>
        public string PaintCode
        {
            get
            {
                return this.paintCode;
            }
            set
            {
                this.paintCode = value;
            }
        }
        


        public string PaintName
        {
            get
            {
                return this.paintName;
            }
            set
            {
                this.paintName = value;
            }
        }
        


        public string PaintModel
        {
            get
            {
                return this.paintModel;
            }
            set
            {
                this.paintModel = value;
            }
        }
        


        public string UnitCode
        {
            get
            {
                return this.unitCode;
            }
            set
            {
                this.unitCode = value;
            }
        }
        


        /// <summary>
        /// CarModelCode is held as a bare string, and no lookup or check against any car model list
        /// happens here.
        /// </summary>
        public string CarModelCode
        {
            get
            {
                return this.carModelCode;
            }
            set
            {
                this.carModelCode = value;
            }
        }
        


        public int? IsUsing
        {
            get
            {
                return this.isUsing;
            }
            set
            {
                this.isUsing = value;
            }
        }
        


        public DateTime? CreateTime
        {
            get
            {
                return this.createTime;
            }
            set
            {
                this.createTime = value;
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
        


        public int? IsPaint
        {
            get
            {
                return this.isPaint;
            }
            set
            {
                this.isPaint = value;
            }
        }
    }
}
