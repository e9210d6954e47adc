/*
 * Plain data class holding one defect record as seven string properties, with no behaviour or
 * mapping attributes.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace MESClassLibrary.EFModel
{
   public class tb_Defect
    {
        /// <summary>
        /// Each property starts out null until it is assigned.
        /// </summary>
        public string Code { get; set; }
        public string Name { get; set; }
       public string ID { get; set; }

       public string LineID { get; set; }

       public string DefectName { get; set; }

       public string Des { get; set; }

       public string Remark { get; set; }
    }
}
