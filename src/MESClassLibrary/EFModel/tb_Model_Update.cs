/*
 * Holds one record as a plain set of public read-write properties, with no checks or logic of its
 * own.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.SqlClient;

namespace MESClassLibrary.EFModel
{
    public   class tb_Model_Update
    {
      
        /// <summary>
        /// Nothing sets a default, so every string property starts as null until a caller assigns
        /// it.
        /// </summary>
        public string ID { get; set; }
        public string Purpose { get; set; }
        public string State { get; set; }
        public string Supplier { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Nullable, so a record can carry no time at all; the same holds for EditOn.
        /// </summary>
        public Nullable<System.DateTime> AddTime { get; set; }
        public string ModelID { get; set; }
        public string UpdateState { get; set; }
        public string UpdateRemark { get; set; }
        public string EditUser { get; set; }
        public Nullable<System.DateTime> EditOn { get; set; }
        public string MesNo { get; set; }
    }
}
