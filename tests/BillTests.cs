/*
 * Exercises BillBiz and BillDetailBiz for the signed-in customer. It covers bill lookups by DL
 * group, DL ref and real code, and the account statement. The statement merges detail lines with
 * receipts, payments and purchases stored through RecPayBiz and BuySMBiz. The asserts show that
 * rows of another DBName are not read and that statement lines come back in date order.
 */
using System.Linq;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class BillTests : TestBase
    {
        [Fact]
        public void BillsByDlGroupAndCode()
        {
            SignIn(401);
            var biz = new BillBiz();
            biz.Insert(new Bill { AppCustomerCode = 401, DBName = "Shop", DlRef = 1, DLGroupRef = 1, RealCode = 7, Title = "Reza", sumRemainDesc = "تسویه" });
            biz.Insert(new Bill { AppCustomerCode = 401, DBName = "Shop", DlRef = 2, DLGroupRef = 1, RealCode = 8, Title = "Ali", sumRemainDesc = "بدهکار" });
            biz.Insert(new Bill { AppCustomerCode = 401, DBName = "Shop", DlRef = 3, DLGroupRef = 2, RealCode = 9, Title = "Sara", sumRemainDesc = "" });
            // This bill has DBName "Farm", and the count of 3 below shows it is not read with the
            // "Shop" bills.
            biz.Insert(new Bill { AppCustomerCode = 401, DBName = "Farm", DlRef = 1, DLGroupRef = 1, RealCode = 7, Title = "Farm" });

            Assert.Equal(3, biz.GetAllBill().Count);
            Assert.Equal("Ali", biz.GetBillByDlRef(2).Title);
            // With true the group's bills come sorted by title, Ali before Reza; with false Reza
            // is left out.
            Assert.Equal(new[] { "Ali", "Reza" }, biz.GetAllBillByDlGroupRef(1, true).Select(b => b.Title));
            Assert.Equal(new[] { "Ali" }, biz.GetAllBillByDlGroupRef(1, false).Select(b => b.Title));
            Assert.Equal("Sara", biz.GetBillByRealCode(9).Title);
            Assert.Null(biz.GetBillByRealCode(99));
        }

        [Fact]
        public void TheStatementAddsThePhonesReceiptsPaymentsAndPurchases()
        {
            SignIn(402);
            var biz = new BillDetailBiz();
            biz.Insert(new BillDetail { AppCustomerCode = 402, DBName = "Shop", DLRef = 5, VoucherDetailRef = 1, VchDate = "1405/02/01", Debit = 30, SheetRef = 9, SheetKindRef = 1 });
            // Inserted after the 1405/02/01 line, yet this 1405/01/01 credit line comes first in
            // the statement.
            biz.Insert(new BillDetail { AppCustomerCode = 402, DBName = "Shop", DLRef = 5, VoucherDetailRef = 2, VchDate = "1405/01/01", Credit = 20, SheetRef = 8, SheetKindRef = 1 });
            // This line belongs to DL 6, so the statement for DL 5 has five lines, not six.
            biz.Insert(new BillDetail { AppCustomerCode = 402, DBName = "Shop", DLRef = 6, VoucherDetailRef = 3, VchDate = "1405/03/01", SheetRef = 7, SheetKindRef = 3 });
            // Kind 0 becomes a Debit line of 100 and Kind 1 a Credit line of 50. The purchase of
            // 70 becomes a Credit line whose Description holds the title and quantity. These
            // merged lines carry SheetKindRef -10, -10 and -20.
            new RecPayBiz().Insert(new RecPay { AppCustomerCode = 402, DBName = "Shop", Kind = 0, DLRef = 5, RPDate = "1405/04/01", Price = 100 });
            new RecPayBiz().Insert(new RecPay { AppCustomerCode = 402, DBName = "Shop", Kind = 1, DLRef = 5, RPDate = "1405/04/02", Price = 50 });
            new BuySMBiz().Insert(new BuySM { AppCustomerCode = 402, DBName = "Shop", DLRef = 5, Date = "1405/04/03", StuffTitle = "Rice", Qty = 2, Fee = 35, Price = 70 });

            var lines = biz.GetBillDetailByDlRef(5);
            Assert.Equal(new[] { "1405/01/01", "1405/02/01", "1405/04/01", "1405/04/02", "1405/04/03" }, lines.Select(l => l.VchDate));
            Assert.Equal(100m, lines[2].Debit);
            Assert.Equal(50m, lines[3].Credit);
            Assert.Equal(70m, lines[4].Credit);
            Assert.Equal(new int?[] { -10, -10, -20 }, lines.Skip(2).Select(l => l.SheetKindRef));
            Assert.Contains("Rice 2", lines[4].Description);
        }

        [Fact]
        public void StatementLinesBySheetKindAndDateRange()
        {
            SignIn(403);
            var biz = new BillDetailBiz();
            string[] dates = { "1405/01/01", "1405/02/01", "1405/03/01" };
            // Only the first line has SheetKindRef 3, the other two have 1, and each SheetRef
            // equals its index.
            for (int i = 0; i < 3; i++)
                biz.Insert(new BillDetail { AppCustomerCode = 403, DBName = "Shop", DLRef = 1, VoucherDetailRef = i, VchDate = dates[i], SheetRef = i, SheetKindRef = i == 0 ? 3 : 1 });

            Assert.Equal("1405/02/01", Assert.Single(biz.GetAllBillDetailBySheetRef(1)).VchDate);
            Assert.Equal(2, biz.GetAllBillDetailBySheetKindRef(1).Count);
            // The range includes both end dates; the result is sorted here, so its own order is
            // not checked.
            Assert.Equal(new[] { "1405/01/01", "1405/02/01" }, biz.GetAllBillDetailByDate("1405/01/01", "1405/02/01").Select(l => l.VchDate).OrderBy(d => d));
            Assert.Equal(3, biz.GetAllBillDetail().Count);
        }
    }
}
