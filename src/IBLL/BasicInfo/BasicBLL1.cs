/*
 * Thin business layer over BasicDAL1 that passes package sizes through and reads one setting value
 * from the first row the query returns.
 */
using System.Data;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.DAL;

namespace MESClassLibrary.BLL.BasicInfo
{
    public class BasicBLL1
    {
        BasicDAL1 _basicDAL1 = new BasicDAL1();

        public DataTable GetPackageSize()
        {
            return _basicDAL1.GetPackageSize();
        }

        public string GetInjectionChangedSizePass()
        {
            DataTable dt = _basicDAL1.GetInjectionChangedSizePass();
            if(dt.Rows.Count>0)
            {
                return dt.Rows[0]["value"].ToString();
            }
            // Fixed default returned when the query yields no rows.
            return "123456";
        }
    }
}
