/*
 * Holds one department record as plain settable properties with no logic or validation, so callers
 * fill and read every field directly.
 */
namespace MESClassLibrary.EFModel
{
  using System;
  
  public class TA_DEPT
  {
      public string CreateUserName { get; set; }
    public System.Guid GUID { get; set; }
    public string DeptCode { get; set; }
    public string DeptName { get; set; }
    public string CreateUser { get; set; }
    /// <summary>
    /// Nullable times and values default to null, so code reading CreateTime, UpdateTime, UID or
    /// Enable must handle a missing value.
    /// </summary>
    public Nullable<System.DateTime> CreateTime { get; set; }
    public string UpdateUser { get; set; }
    public Nullable<System.DateTime> UpdateTime { get; set; }
    public string Remark { get; set; }
    public Nullable<int> UID { get; set; }
    public Nullable<bool> Enable { get; set; }
    public string Domain { get; set; }
    public string Site { get; set; }
  }
}
