/*
 * Plain data class holding one factory record as four string properties, with no logic or mapping
 * attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace MESClassLibrary.EFModel
{
  public  class tb_Factory
    {
        public string Operator { get; set; }
        public string FactoryID { get; set; }

        public string FactoryName { get; set; }

        public string Des { get; set; }
    }
}
