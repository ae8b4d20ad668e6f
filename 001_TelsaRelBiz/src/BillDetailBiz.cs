/*
 * Serves bill detail rows from BillDetailDao, and for lookups by DL reference merges in rows built
 * from mobile RecPay and BuySM records. GetBillDetailByDlRef loads the stored details, then
 * appends one BillDetail per RecPay record and then one per BuySM record. The built rows carry -10
 * or -20 in SheetKindRef and VoucherDetailRef, which tells the two groups apart, and the source
 * record Id in SheetRef.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class BillDetailBiz
    {
        private BillDetailDao dao;

        public BillDetailBiz()
        {
            this.dao = new BillDetailDao();
        }

        public void Insert(BillDetail b)
        {
            this.dao.Insert(b);

        }

        public void Update(BillDetail b)
        {
            this.dao.Update(b);
        }

        public void Delete(BillDetail b)
        {
            this.dao.Delete(b);
        }

        public List<BillDetail> GetAllBillDetail()
        {
            return this.dao.GetAllBillDetail();
        }

        public List<BillDetail> GetBillDetailByDlRef(int dlRef)
        {

            var list= this.dao.GetBillDetailByDlRef(dlRef);

            // No sorting follows, so the result is stored rows, then RecPay rows, then BuySM rows,
            // each group in DAO order.
            InserMobile_RecPay(dlRef, list);
            InserMobile_BuySM(dlRef, list);
            return list;
        }

        /// <summary>
        /// Kind 0 puts Price in Debit under a receive label, and any other Kind puts it in Credit
        /// under a pay label. For example, Kind 0 with Price 500 gives Debit 500 and Credit 0.
        /// </summary>
        static void InserMobile_RecPay(int dlRef,List<BillDetail> list)
        {
            RecPayBiz b1 = new RecPayBiz();
             
            var listRecPay = b1.GetAllByDlRef(dlRef);
            foreach (var r in listRecPay)
            {
                var b = new BillDetail();
                b.AppCustomerCode = r.AppCustomerCode;
                b.DBName = r.DBName;

                b.VchDate = r.RPDate;
                b.Debit = 0;
                b.Credit = 0;
                if (r.Kind == 0)
                {
                    b.Debit = r.Price;
                    b.Description = r.Id.ToString() +"موبایل: دریافت  " + r.Description;
                }
                else
                {
                    b.Credit = r.Price;
                    b.Description = r.Id.ToString() + "موبایل: پرداخت  " + r.Description;

                }
                // DLRef.Value throws InvalidOperationException if a returned record has a null
                // DLRef.
                b.DLRef = r.DLRef.Value;
                b.Remain = 0;
                b.RemainDesc = "";
                b.RowNo = 0;
                b.SheetKindRef = -10;
                b.SheetRef = r.Id;
                b.SmallDesc = b.Description;
                b.VoucherDetailRef = -10;

                b.CreationDate = r.CreationDate;
                list.Add(b);
            }
        }

        /// <summary>
        /// Every BuySM row goes on the Credit side with Price cast to decimal. Its description
        /// joins the Id, stuff title, quantity, net weight, fee and record description.
        /// </summary>
        static void InserMobile_BuySM(int dlRef, List<BillDetail> list)
        {
            BuySMBiz b1 = new BuySMBiz();

            var listRecPay = b1.GetAllByDlRef(dlRef);
            foreach (var r in listRecPay)
            {
                var b = new BillDetail();
                b.AppCustomerCode = r.AppCustomerCode;
                b.DBName = r.DBName;

                b.VchDate = r.Date;
                b.Debit = 0;
                b.Credit = 0;

                b.Credit = (decimal)r.Price;
                // Qty.Value throws if Qty is null. The fee format uses group separators and up to
                // two decimals, so 1234.5 prints as 1,234.5 under en-US, and 0 prints as an empty
                // string.
                b.Description = r.Id.ToString()+"موبایل: خرید " + r.StuffTitle + " " + r.Qty.Value.ToString() + " " + r.NetWeight.ToString () + " " + r.Fee.ToString("#,#.##") + " " + r.Description;

                b.DLRef = r.DLRef.Value;
                b.Remain = 0;
                b.RemainDesc = "";
                b.RowNo = 0;
                b.SheetKindRef = -20;
                b.SheetRef = r.Id;
                b.SmallDesc = b.Description;
                b.VoucherDetailRef = -20;

                b.CreationDate = r.CreationDate;
                list.Add(b);
            }
        }

        public List<BillDetail> GetAllBillDetailBySheetRef(int sheetRef)
        {
            return this.dao.GetAllBillDetailBySheetRef(sheetRef);
        }

        public List<BillDetail> GetAllBillDetailBySheetKindRef(int sheetKindRef)
        {
            return this.dao.GetAllBillDetailBySheetKindRef(sheetKindRef);
        }

        public List<BillDetail> GetAllBillDetailByDate(string fromDate, string toDate)
        {
            return this.dao.GetAllBillDetailByDate(fromDate , toDate);
        }

    }
}
