/*
 * Covers cheque books and unpaid cheques through their Biz classes. The tests read cheques
 * filtered by DL ref and by cheque date, get per-date totals from PCSarResidBiz, and check the
 * order in which received cheques are listed.
 */
using System.Linq;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class ChequeTests : TestBase
    {
        [Fact]
        public void ChequeBooksAndPayChequesWithTheirTotalsPerDate()
        {
            SignIn(601);
            var books = new ChequeBookPasNashodeBiz();
            books.Insert(new ChequeBookPasNashode { AppCustomerCode = 601, DBName = "Shop", DLRef = 30 });
            books.Insert(new ChequeBookPasNashode { AppCustomerCode = 601, DBName = "Shop", DLRef = 31 });
            Assert.Equal(2, books.GetAllChequeBookPasNashode().Count);
            Assert.Equal(31, books.GetChequeBookPasNashodeByDlRef(31).DLRef);

            var biz = new PayChequePasNashodeBiz();
            biz.Insert(new PayChequePasNashode { AppCustomerCode = 601, DBName = "Shop", Id = 1, BankAccountDlRef = 30, ChequeDate = "1405/02/01", Price = 100 });
            biz.Insert(new PayChequePasNashode { AppCustomerCode = 601, DBName = "Shop", Id = 2, BankAccountDlRef = 31, ChequeDate = "1405/01/01", Price = 250 });
            biz.Insert(new PayChequePasNashode { AppCustomerCode = 601, DBName = "Shop", Id = 3, BankAccountDlRef = 30, ChequeDate = "1405/01/01", Price = 50 });

            Assert.Equal(3, biz.GetAll().Count);
            // DL 30 holds cheques 1 and 3, and cheque 3, with the earlier ChequeDate, comes first.
            Assert.Equal(new[] { 3, 1 }, biz.GetAllByDlRef(30).Select(c => c.Id));
            Assert.Equal(new[] { 2, 3 }, biz.GetAllByChequeDate("1405/01/01").Select(c => c.Id).OrderBy(i => i));
            var totals = new PCSarResidBiz().GetAll();
            // Totals are grouped by ChequeDate and listed in date order: 250 + 50 = 300 on
            // 1405/01/01, and 100 on 1405/02/01.
            Assert.Equal(new[] { "1405/01/01 300", "1405/02/01 100" }, totals.Select(t => t.ChequeDate + " " + t.SumPrice));
        }

        [Fact]
        public void ReceivedChequesComeByChequeDateThenCode()
        {
            SignIn(602);
            var biz = new RecChequePasNashodeBiz();
            biz.Insert(new RecChequePasNashode { AppCustomerCode = 602, DBName = "Shop", Id = 1, Code = 1, ChequeDate = "1405/03/01" });
            biz.Insert(new RecChequePasNashode { AppCustomerCode = 602, DBName = "Shop", Id = 2, Code = 3, ChequeDate = "1405/01/01" });
            biz.Insert(new RecChequePasNashode { AppCustomerCode = 602, DBName = "Shop", Id = 3, Code = 2, ChequeDate = "1405/01/01" });
            // Codes 3 and 2 share 1405/01/01, so Code breaks the tie: 2 before 3, then Code 1 with
            // the later date.
            Assert.Equal(new int?[] { 2, 3, 1 }, biz.GetAll().Select(c => c.Code));
        }
    }
}
