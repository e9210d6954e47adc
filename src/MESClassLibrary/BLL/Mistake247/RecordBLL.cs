/*
 * Business-layer wrapper over RecordDAL for scan records. It covers queries by part number, box
 * number, part and batch, or order number, plus adding a record, attaching box data, deleting a
 * record and reading state by three integer codes. Every method creates its own RecordDAL,
 * forwards its arguments unchanged and returns what the DAL returns. Exceptions from the forwarded
 * call are logged to the database with the calling method's identity. They are then replaced by
 * null for DataTable results or false for writes.
 */
using System;
using MESClassLibrary.EFModel;
using System.Reflection;
using MESClassLibrary.BLL.Log;
using System.Data;
using System.Data.SqlClient;
using MESClassLibrary.Model; 
namespace MESClassLibrary.BLL.Mistake247
{
   public class RecordBLL
    {
       /// <summary>
       /// 根据条码查询所有记录
       /// </summary>
       /// <param name="PartNo"></param>
       /// <returns></returns>
       public DataTable SearchByPartNo1(string PartNo)
       {
           // A new DAL per call keeps no state between calls; it is constructed outside the try
           // block, so the logging below does not cover it.
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();



           try
           {
               return db.SearchByPartNo1(PartNo);


           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               // null means the query threw; a caller must check for it before touching Rows.
               return null;
           }
       }

       /// <summary>
       /// 根据箱码查询记录数量
       /// </summary>
       /// <param name="boxNo"></param>
       /// <returns></returns>
       public DataTable SearchCountByBox(string boxNo)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // Returns the DAL's table as-is; reading the count out of it is left to the caller.
               return db.SearchCountByBox(boxNo);
           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
       /// <summary>
       /// Writes take a RecordModel; true or false comes straight from the DAL, unless an exception
       /// turns the result into false.
       /// </summary>
       public bool AddInfo(MESClassLibrary.Model.RecordModel md)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               return db.AddInfo(md);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return false;
           }
       }
       /// <summary>
       /// 添加箱码信息
       /// </summary>
       /// <param name="md"></param>
       /// <returns></returns>
       public bool updateBoxInfo(MESClassLibrary.Model.RecordModel md)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // Uses the same RecordModel type as AddInfo and DelInfo; the result is false both
               // when the DAL reports no update and when it throws.
               return db.updateBoxInfo(md);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return false;
           }
       }
       public DataTable SearchState(int type1,int type2,int type3)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // The three integers are forwarded in order with no checks here; the DAL query
               // decides what they mean.
               return db.SearchState(type1, type2, type3);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
       public bool DelInfo(MESClassLibrary.Model.RecordModel md)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // A failed deletion and a thrown error both surface as false, so the result alone
               // cannot tell them apart.
               return db.DelInfo(md);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return false;
           }
       }
       public DataTable SearchBoxByPart(string part)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // Looks up boxes for the part string exactly as given; null again signals a thrown
               // error.
               return db.SearchBoxByPart(part);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
       public DataTable SearchByPartNo2(string partno)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               return db.SearchByPartNo2(partno);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
       public DataTable GetCount(string part, string batch)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // part and batch are forwarded in that order; the returned table, or null on error,
               // carries whatever count the DAL computes.
               return db.GetCount(part, batch);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
       public DataTable GetRecord(string boxNo)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               return db.GetRecord(boxNo);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
       public DataTable GetOrderNum(string orderno)
       {
           MESClassLibrary.DAL.Mistake247.RecordDAL db = new DAL.Mistake247.RecordDAL();

           try
           {
               // As with the other queries, null is returned after logging when the DAL throws.
               return db.GetOrderNum(orderno);

           }
           catch (Exception ex)
           {
               // 错误信息写入数据库
               LogErrBLL.AddInfo(ex.ToString(), MethodBase.GetCurrentMethod());
               return null;
           }
       }
    }
}
