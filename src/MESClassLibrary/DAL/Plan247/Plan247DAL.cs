/*
 * Declares a class with no members.
 */
using System.Data.SqlClient;

namespace MESClassLibrary.DAL.Plan247
{
    public class Plan247DAL
    {
    }
}
