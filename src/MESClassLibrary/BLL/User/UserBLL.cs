/*
 * Handles user business logic on top of UserDAL: login checking, password change, deletion,
 * lookups and a JSON list of users for a combobox. Each UserBLL creates one UserDAL in its
 * constructor, and all data calls go through it. Most methods catch exceptions, log them through
 * LogErrBLL and return false or null, so failures reach callers only as these values. Password
 * change reads the stored row and compares the stored hash with the MD5 of the old password. It
 * then writes the whole row back with the new hash.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.DAL.User;
using MESClassLibrary.EFModel;
using MESClassLibrary.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace MESClassLibrary.BLL.User
{
    /// <summary>
    /// 用户表业务逻辑
    /// </summary>
    public class UserBLL
    {
        //用户表
        private UserDAL dal;
        #region 构造器
        /// <summary>
        /// 构造器
        /// </summary>
        public UserBLL()
        {
            // This single DAL instance is shared by every method of this UserBLL object.
            dal = new UserDAL();
        }
        #endregion
        #region 登录校验
        /// <summary>
        /// 登录校验
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool Login(UserModel md)
        {
            try
            {
                // The password is passed to the DAL exactly as received and is not hashed here,
                // whereas UpdateUserPassword compares MD5 hashes.
                string Password = md.Password;
                // Null, empty or whitespace-only credentials are rejected without querying the
                // database.
                if (string.IsNullOrWhiteSpace(md.Username) || string.IsNullOrWhiteSpace(Password))
                {
                    return false;
                }
                DataTable dt = dal.Search_UserInfoByUP(md.Username, Password);
                // Any matching row counts as a successful login. A null or empty table means
                // failure.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
        #region 增加用户信息
        /// <summary>
        /// 增加用户信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool AddUserInfo(UserModel md)
        {
            return false;
        }
        #endregion
        #region 编辑用户信息
        /// <summary>
        /// 编辑用户信息
        /// </summary>
        /// <param name="md"></param>
        /// <returns></returns>
        public bool UpdateUserInfo(UserModel md, int flag)
        {
            try
            {
                return false;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
        //编辑密码
        #region 更新用户信息
        /// <summary>
        /// 更新用户密码
        /// </summary>
        /// <param name="oldpassword"></param>
        /// <param name="newpassword"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool UpdateUserPassword(string oldpassword, string newpassword, string id)
        {
            try
            {
                DataTable dt = dal.Search_UserInfoByID(id);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The stored Password column is compared with the MD5 of the supplied old
                    // password. On a mismatch, or when no row exists for the id, nothing is
                    // updated and false is returned.
                    if (dt.Rows[0]["Password"].ToString() == Tool.MD5encryption(oldpassword))
                    {
                        // Username, TrueName, FaceUrl and RoleId are copied from the existing row
                        // so the update writes them back unchanged. Only Password takes a new
                        // value, and the user's own id is recorded as UpdateUserID.
                        UserModel md = new UserModel
                        {
                            ID = id,
                            Username = dt.Rows[0]["Username"].ToString(),
                            Password = Tool.MD5encryption(newpassword),
                            TrueName = dt.Rows[0]["TrueName"].ToString(),
                            FaceURL = dt.Rows[0]["FaceUrl"].ToString(),
                            RoleID = dt.Rows[0]["RoleId"].ToString(),
                            UpdateUserID = id,
                        };
                        return dal.Update_UserInfo(md);
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
        #region 删除用户信息
        /// <summary>
        /// 删除用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userid"></param>
        /// <returns></returns>
        public bool DelUserInfoByID(string id, string userid)
        {
            try
            {
                // The table name comes from the DAL itself. Both the target id and the acting
                // userid are passed through to Del_Info.
                return dal.Del_Info(dal.GetTableName(), id, userid);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return false;
            }
        }
        #endregion
        #region 查询某个表中的用户
        /// <summary>
        /// 查询用户信息
        /// </summary>
        /// <returns></returns>
        public DataTable SearchUserInfo()
        {
            try
            {
                return dal.Search_UserInfo();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 根据ID查用户信息
        /// <summary>
        /// 根据ID查用户信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable SearchUserInfoByID(string id)
        {
            try
            {
                return dal.Search_UserInfoByID(id);
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 根据用户名查用户信息
        /// <summary>
        /// 根据用户名查用户信息
        /// </summary>
        /// <param name="username"></param>
        /// <returns></returns>
        public DataTable SearchUserInfoByUserName(string username)
        {
            try
            {
                DataTable dt = dal.Search_UserInfoByUserName(username);
                // An empty result is turned into null, so callers get null both for "no such user"
                // and for an error.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 根据RoleID查用户信息
        /// <summary>
        /// 根据RoleID查用户信息
        /// </summary>
        /// <param name="roleid"></param>
        /// <returns></returns>
        public DataTable SearchUserInfoByRoleID(string roleid)
        {
            try
            {
                DataTable dt = dal.Search_UserInfoByRoleID(roleid);
                // Same convention as the username lookup: no matching users and a failure both
                // return null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt;
                }
                return null;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion
        #region 查询用户登录信息
        /// <summary>
        /// 查询用户登录信息
        /// </summary>
        /// <returns></returns>
        public DataTable SearchUserLoginInfo()
        {
            try
            {
                return dal.Search_UserLoginInfo();
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodInfo.GetCurrentMethod());
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 获取下拉框数据的BLL
        /// </summary>
        /// <returns></returns>
        public string GetComboboxData()
        {
            try
            {
                // The default "[]" means an empty or null user table serializes as an empty JSON
                // array. An exception instead returns an empty string.
                string jsonStr = "[]";
                DataTable dt = dal.Search_UserInfo();
                if (dt != null && dt.Rows.Count > 0)
                {

                    List<T_Sys_Users> mlist = new List<T_Sys_Users>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        T_Sys_Users mmodel = new T_Sys_Users();
                        // This is a direct cast, so the UserID column must hold a Guid. A DBNull
                        // or other type throws InvalidCastException, which lands in the catch
                        // below.
                        mmodel.UserID =(Guid)dt.Rows[i]["UserID"];

                        // Only UserID and RealName are filled in from each row, which is all the
                        // combobox list carries from the table.
                        mmodel.RealName = dt.Rows[i]["RealName"].ToString();
                      

                        mlist.Add(mmodel);
                    }
                    jsonStr = JSONTools.ScriptSerialize(mlist);
                }

                return jsonStr;
            }
            catch (Exception)
            {

                // Unlike the other methods, this catch does not log the exception. It only returns
                // an empty string, which callers can tell apart from the "[]" of an empty table.
                return "";
            }



        }


    }
}
