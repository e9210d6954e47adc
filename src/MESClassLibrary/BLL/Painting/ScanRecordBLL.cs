/*
 * Records paint scans through the generic BasicBLL helper and checks whether a barcode has been
 * scanned before, by matching OneBarCode. Both methods log any exception and answer false.
 */
using MESClassLibrary.BLL.Log;
using MESClassLibrary.EFModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MESClassLibrary.BLL.Painting
{
   public  class ScanRecordBLL
    {
       BasicBLL<tb_PaintScanRecord> db = new BasicBLL<tb_PaintScanRecord>();

       /// <summary>
       /// 添加记录
       /// </summary>
       public bool AddInfo(tb_PaintScanRecord md)
       {
           try
           {
               return db.AddInfo(md);
           }
           catch (Exception e)
           {
               LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
               return false;
           }
       }


       /// <summary>
       /// 查询某一条码是否已存在
       /// </summary>
       public bool IsExsit(string barcode)
       {
           try
           {
               // Compares OneBarCode for exact equality with the given barcode.
               List<tb_PaintScanRecord> md = db.SearchAllInfo().Where(p => p.OneBarCode == barcode).ToList();
               if (md.Count > 0)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
           catch (Exception e)
           {
               // A failed lookup answers false, which a caller cannot tell apart from "not yet
               // scanned".
               LogErrBLL.AddInfo(e.ToString(), MethodInfo.GetCurrentMethod());
               return false;
           }
       }
    }
}
