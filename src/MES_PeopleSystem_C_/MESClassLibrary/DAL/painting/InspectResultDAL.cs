/*
 * Stores quality inspection results in the t_inspectResult table of the database named by
 * SystemParameter.M_IMES_Database. The single method, AddInfo, copies ten fields of an
 * InspectResultModel into a parameterized insert, runs it through SqlHelper and reports the
 * outcome as a boolean. Exceptions are logged through LogErrBLL rather than rethrown, so a false
 * return is the caller's only sign of failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.DataBase;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Log;
using System.Reflection;

namespace MESClassLibrary.DAL.painting
{
    #region 类注释

    /*--------------------------------------------------------------\

       类名称：InspectResultDAL

       类描述：数据访问类(主要对数据实现连接数据库操作和返回相关数据集或执行结果)

       版本： 1.0.0.0

\-------------------------------------------------------------*/
    #endregion
    public class InspectResultDAL
    {
        #region 类注释

        /*--------------------------------------------------------------\

             方法名称：InspectResultDAL

             方法描述：数据访问类(构造函数)

             版本： 1.0.0.0

             返回值说明： 无

        \-------------------------------------------------------------*/
        #endregion
        static InspectResultDAL() { }
        /// <summary>
        /// Resolved once at type initialization, so a later change to the database name does not
        /// reach this value. Assigning the field directly does redirect every later insert.
        /// </summary>
        public static string TableName = SystemParameter.M_IMES_Database + ".dbo.t_inspectResult";


        #region 方法体

        #region 类注释

        /*--------------------------------------------------------------\

         方法名称：AddInfo

         方法描述：插入一条记录

         版本： 1.0.0.0

         返回值说明： true：成功， false：失败

        \-------------------------------------------------------------*/
        #endregion
        /// <summary>
        /// 质量检测结果的插入方法
        /// </summary>
        /// <param name="md">InspectResultModel模型</param>
        /// <returns></returns>
        public bool AddInfo(InspectResultModel md)
        {
            // A null md throws on the first property read and, like a database error, ends in the
            // catch with false.
            try
            {
                string sql = "";
                SqlParameter[] paras = null;

                #region sql语句拼写
                // The ten columns and the ten @names must line up one to one. The array below is
                // sized to exactly ten, so adding a column means growing the array and adding a
                // matching parameter; writing past its end throws and the insert returns false.
                sql = "Insert into " + TableName;
                sql += " (ID,";
                sql += "barcode,";
                sql += "side,";
                sql += "stationNo,";
                sql += "workClass,";
                sql += "inspectResult,";
                sql += "productInfo,";
                sql += "productOption,";
                // InspectTimes is bound as VarChar below, so md.InspectTimes is sent as text.
                sql += "InspectTimes,";
                // createTime is the only DateTime parameter. Its value comes from the model, so
                // the time stored is whatever the caller set, not the database clock.
                sql += "createTime)";
                sql += "Values";
                sql += "(@ID,";
                sql += "@barcode,";
                sql += "@side,";
                sql += "@stationNo,";
                sql += "@workClass,";
                sql += "@inspectResult,";
                sql += "@productInfo,";
                sql += "@productOption,";
                sql += "@InspectTimes,";
                sql += "@createTime)";
                #endregion
                //参数定义
                paras = new SqlParameter[10];
                //定义参数
                paras[0] = new SqlParameter("@ID", SqlDbType.VarChar);
                //赋值
                paras[0].Value = md.ID;
                //定义参数
                paras[1] = new SqlParameter("@barcode", SqlDbType.VarChar);
                //赋值
                paras[1].Value = md.barcode;
                //定义参数
                paras[2] = new SqlParameter("@side", SqlDbType.VarChar);
                //赋值
                paras[2].Value = md.side;
                //定义参数
                paras[3] = new SqlParameter("@stationNo", SqlDbType.VarChar);
                //赋值
                paras[3].Value = md.stationNo;
                //定义参数
                paras[4] = new SqlParameter("@workClass", SqlDbType.VarChar);
                //赋值
                paras[4].Value = md.workClass;
                //定义参数
                paras[5] = new SqlParameter("@inspectResult", SqlDbType.VarChar);
                //赋值
                paras[5].Value = md.inspectResult;
                //定义参数
                paras[6] = new SqlParameter("@productInfo", SqlDbType.VarChar);
                //赋值
                paras[6].Value = md.productInfo;
                //定义参数
                paras[7] = new SqlParameter("@productOption", SqlDbType.VarChar);
                //赋值
                paras[7].Value = md.productOption;
                //定义参数
                paras[8] = new SqlParameter("@InspectTimes", SqlDbType.VarChar);
                //赋值
                paras[8].Value = md.InspectTimes;
                //定义参数
                paras[9] = new SqlParameter("@createTime", SqlDbType.DateTime);
                //赋值
                paras[9].Value = md.createTime;
                //执行查询操作
                SqlHelper.ExecuteNonQuery(SqlHelper.GetConnSting(), CommandType.Text, sql, paras);

                // The affected-row count is not read, so true only means the insert raised no
                // exception. A model property left null makes its parameter Value null, which
                // ADO.NET treats as not supplied, and that leads to false.
                return true;
            }
            catch (Exception ex)
            {
                LogErrBLL.AddInfo(ex.ToString(), System.Reflection.MethodBase.GetCurrentMethod());
                return false;
            }
        }
        #endregion
    }
}
