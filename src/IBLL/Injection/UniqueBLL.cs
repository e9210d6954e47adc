/*
 * Builds serial numbers and barcodes by delegating to UniqueDal. Only the supply code is assembled
 * here, from the caller's three fields plus a bill number that the data layer issues.
 */
using MESClassLibrary.DAL.Injection;
using MESClassLibrary.EFModel;
using MESClassLibrary.DAL.BasicInfo;
using MESClassLibrary.BLL.BasicInfo;
using MESClassLibrary.Model;
using MESClassLibrary.BLL.Injection;
using MESClassLibrary.DAL;
using MESClassLibrary.Enum;
using MESClassLibrary.BLL.Log;

namespace MESClassLibrary.BLL.Injection
{
    public class UniqueBll
    {
        MESClassLibrary.DAL.Injection.UniqueDal da = new MESClassLibrary.DAL.Injection.UniqueDal();

        /// <summary>
        /// 获取送检序列号
        /// </summary>
        /// <param name="stockNo"></param>
        /// <param name="batch"></param>
        /// <returns></returns>
        public string GetSjBarCodeSerialNo(string stockNo, string batch)
        {
            return da.GetSjBarCodeSerialNo(stockNo, batch);
        }

        /// <summary>
        /// 获取包装条码流水号
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="batch"></param>
        /// <param name="packageSize"></param>
        /// <returns></returns>
        public string GetPackageCodeSerialNo(string partNo, string batch, string packageSize)
        {
            return da.GetPackageSerialNo(partNo, batch, packageSize);
        }

        /// <summary>
        /// 生成上料条码
        /// </summary>
        /// <param name="partNo"></param>
        /// <param name="QLevel"></param>
        /// <param name="batch"></param>
        /// <returns></returns>
        public string GetSupplySerialNo(string partNo,string QLevel, string batch)
        { 
            // The key passed to GetBillNo is the three fields joined with no separator, so partNo
            // "P1", QLevel "A" and batch "B2" give the key "P1AB2".
            string billNo = da.GetBillNo(partNo + QLevel + batch, 3);
            // Each part is followed by '#', so the example yields "P1#A#B2#", then the bill
            // number, then a trailing "#".
            string onlySN = partNo + "#" + QLevel + "#" + batch + "#" + billNo + "#";
            return onlySN;
        }
    }
}
