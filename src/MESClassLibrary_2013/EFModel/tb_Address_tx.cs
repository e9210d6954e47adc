/*
 * Entity for a tb_Address_tx row: address, description, location, optional flag and a real value.
 */
using System;

namespace MESClassLibrary.EFModel
{
    public class tb_Address_tx
    {
        public int ID { get; set; }
        public string Address { get; set; }
        public string Des { get; set; }
        public string Location { get; set; }
        public Nullable<int> Flag { get; set; }
        public string RealValue { get; set; }
    }
}
