/*
 * Plain data class pairing an ID string with reason and description strings, carrying no
 * behaviour.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace MESClassLibrary.EFModel
{
  public class tb_Inhection_DownReason
    {
        public string ID { get; set; }

       public string Reason { get; set; }

       public string Des { get; set; }
    }
}
