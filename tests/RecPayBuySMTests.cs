/*
 * Covers the full cycle for RecPayBiz and BuySMBiz: insert, listing in date order, filters by kind
 * and DLRef, the modified and new-record lists, update, SetAllClear and delete. Separate customer
 * codes keep the two tests' rows apart.
 */
using System.Linq;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class RecPayBuySMTests : TestBase
    {
        [Fact]
        public void ReceiptsAndPaymentsAddEditDeleteAndClear()
        {
            SignIn(801);
            var biz = new RecPayBiz();
            // late is inserted first but dated later. This lets the ordered listing be told apart
            // from insertion order.
            var late = new RecPay { AppCustomerCode = 801, DBName = "Shop", Kind = 0, DLRef = 5, RPDate = "1405/02/01", Price = 10, IsModified = 1, IsNewRecord = 1 };
            var early = new RecPay { AppCustomerCode = 801, DBName = "Shop", Kind = 1, DLRef = 6, RPDate = "1405/01/01", Price = 20, IsModified = 0, IsNewRecord = 0 };
            biz.Insert(late);
            biz.Insert(early);
            Assert.True(late.Id > 0);
            // Insert fills in Id, and consecutive inserts get consecutive ids.
            Assert.Equal(late.Id + 1, early.Id);

            // GetAllRecPay returns rows by date, so early comes before late even though it was
            // inserted second.
            Assert.Equal(new[] { early.Id, late.Id }, biz.GetAllRecPay().Select(r => r.Id));
            // Passing 0 keeps only rows of Kind 0.
            Assert.Equal(late.Id, Assert.Single(biz.GetAllRecPay(0)).Id);
            Assert.Equal(early.Id, Assert.Single(biz.GetAllByDlRef(6)).Id);
            Assert.Equal(late.Id, Assert.Single(biz.GetAllModified()).Id);
            Assert.Equal(late.Id, Assert.Single(biz.GetAllNewInserted()).Id);

            early.Price = 25;
            biz.Update(early);
            Assert.Equal(25m, biz.GetRecPayById(early.Id).Price);
            // SetAllClear empties the modified list. Delete then removes the row, and lookup by id
            // returns null.
            biz.SetAllClear();
            Assert.Empty(biz.GetAllModified());
            biz.Delete(late);
            Assert.Null(biz.GetRecPayById(late.Id));
        }

        [Fact]
        public void PurchasesAddEditDeleteAndClear()
        {
            SignIn(802);
            var biz = new BuySMBiz();
            var late = new BuySM { AppCustomerCode = 802, DBName = "Shop", DLRef = 5, Date = "1405/02/01", Price = 10, IsModified = 1, IsNewRecord = 1 };
            var early = new BuySM { AppCustomerCode = 802, DBName = "Shop", DLRef = 6, Date = "1405/01/01", Price = 20, IsModified = 0, IsNewRecord = 0 };
            biz.Insert(late);
            biz.Insert(early);
            Assert.Equal(late.Id + 1, early.Id);

            // GetAll is ordered by date as well, early first.
            Assert.Equal(new[] { early.Id, late.Id }, biz.GetAll().Select(r => r.Id));
            Assert.Equal(early.Id, Assert.Single(biz.GetAllByDlRef(6)).Id);
            Assert.Equal(late.Id, Assert.Single(biz.GetAllModified()).Id);
            Assert.Equal(late.Id, Assert.Single(biz.GetAllNewInserted()).Id);

            early.Fee = 4;
            biz.Update(early);
            Assert.Equal(4, biz.GetById(early.Id).Fee);
            biz.SetAllClear();
            // For purchases, SetAllClear also empties the new-inserted list.
            Assert.Empty(biz.GetAllNewInserted());
            biz.Delete(late);
            Assert.Null(biz.GetById(late.Id));
        }
    }
}
