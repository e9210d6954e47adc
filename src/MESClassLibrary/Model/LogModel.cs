/*
 * Adds a UserName string, kept in a plain field, to the members inherited from EFModel.T_Sys_Log.
 */
namespace MESClassLibrary.Model
{
    public class LogModel : EFModel.T_Sys_Log
    {
        string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
    }
}
