/*
 * Groups two part numbers and two creation times with a box number, an order number, a string ID
 * and two integer codes, Flag and Type, as plain get/set properties with no base class and no
 * validation.
 */
using System;

namespace MESClassLibrary.Model
{
    public class RecordModel
    {
        string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        string partNo1;

        public string PartNo1
        {
            get { return partNo1; }
            set { partNo1 = value; }
        }
        string partNo2;

        public string PartNo2
        {
            get { return partNo2; }
            set { partNo2 = value; }
        }
        string boxNo;

        public string BoxNo
        {
            get { return boxNo; }
            set { boxNo = value; }
        }
        /// <summary>
        /// Both creation times are non-nullable DateTime, so an unset time reads as
        /// DateTime.MinValue rather than null, and a caller cannot tell an unset time from a stored
        /// DateTime.MinValue.
        /// </summary>
        DateTime createTime1;

        public DateTime CreateTime1
        {
            get { return createTime1; }
            set { createTime1 = value; }
        }
        DateTime createTime2;

        public DateTime CreateTime2
        {
            get { return createTime2; }
            set { createTime2 = value; }
        }
        /// <summary>
        /// Flag and Type accept any int without a range check and read 0 until set.
        /// </summary>
        int flag;

        public int Flag
        {
            get { return flag; }
            set { flag = value; }
        }
        int type;

        public int Type
        {
            get { return type; }
            set { type = value; }
        }
        string orderNo;

        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }
    }
}
