/*
 * Checks the local database behind DataManager: the TelsaRelDB.db3 file and its tables, and
 * DeleteAll limited to the signed-in customer and database. It also checks that FetchDataJson
 * loads bills, buyers and bill details from JSON files in the app data folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class LocalDatabaseTests : TestBase
    {
        [Fact]
        public void TheDatabaseFileHoldsAllFifteenTables()
        {
            Assert.NotNull(DataManager.Instance.db);
            Assert.True(File.Exists(Path.Combine(Common.GetAppDBPath(), "TelsaRelDB.db3")));
            // sqlite_sequence is left out because SQLite creates it by itself for AUTOINCREMENT
            // tables; the 15 entity tables remain.
            var tables = Db.QueryScalars<string>("select name from sqlite_master where type = 'table' and name <> 'sqlite_sequence'");
            Assert.Equal(15, tables.Count);
        }

        [Fact]
        public async Task DeleteAllRemovesOnlyTheSignedInCustomerAndDatabase()
        {
            // "SHOP" differs from the sign-in name "shop" only in case, and it is still deleted.
            Db.Insert(new Owner { AppCustomerCode = 201, DBName = "SHOP", Id = 1 });
            Db.Insert(new Owner { AppCustomerCode = 201, DBName = "Farm", Id = 1 });
            Db.Insert(new Owner { AppCustomerCode = 202, DBName = "Shop", Id = 1 });
            Db.Insert(new RecPay { AppCustomerCode = 201, DBName = "Shop", RPDate = "1405/01/01" });

            SignIn(201, "shop");
            await DataManager.Instance.DeleteAll();

            var owners = Db.Table<Owner>().ToList().Where(o => o.AppCustomerCode >= 201 && o.AppCustomerCode <= 202);
            // Only customer 201's Shop rows go; its Farm row and customer 202's Shop row stay.
            Assert.Equal(new[] { "201 Farm", "202 Shop" }, owners.Select(o => o.AppCustomerCode + " " + o.DBName).OrderBy(s => s));
            // DeleteAll clears RecPay as well, not only Owner.
            Assert.DoesNotContain(Db.Table<RecPay>().ToList(), r => r.AppCustomerCode == 201);
        }

        [Fact]
        public async Task JsonFilesLoadBillsDetailsAndBuyers()
        {
            // Writes name.json into the app data folder that FetchDataJson reads.
            void Write(string name, string json) => File.WriteAllText(Path.Combine(Common.GetAppDataPath(), name + ".json"), json);
            Write("Bill", "[{\"AppCustomerCode\":203,\"DBName\":\"Shop\",\"DlRef\":1,\"Title\":\"B\"}]");
            Write("Buyer", "[{\"AppCustomerCode\":203,\"DBName\":\"Shop\",\"Id\":1,\"Name\":\"Ali\"}]");
            // Groups 1 to 4 map to these files in order, and each file gets its own DLRef so the
            // four loads can be told apart.
            var files = new[] { "BillDetail_BuyerDetail", "BillDetail_OwnerDetail", "BillDetail_BankDetail", "BillDetail_ElseDetail" };
            for (int i = 0; i < files.Length; i++)
                Write(files[i], "[{\"AppCustomerCode\":203,\"DBName\":\"Shop\",\"DLRef\":" + (i + 1) + ",\"VoucherDetailRef\":1}]");

            var errors = new List<string>();
            var fetch = new FetchDataJson();
            await fetch.FillBill(errors);
            await fetch.FillBuyer(errors);
            for (int group = 1; group <= 4; group++)
                await fetch.FillBillDetail(group, errors);
            Assert.Empty(errors);
            Assert.Single(Db.Table<Bill>().Where(b => b.AppCustomerCode == 203));
            Assert.Single(Db.Table<Buyer>().Where(b => b.AppCustomerCode == 203));
            Assert.Equal(new[] { 1, 2, 3, 4 }, Db.Table<BillDetail>().Where(b => b.AppCustomerCode == 203).ToList().Select(b => b.DLRef).OrderBy(d => d));

            File.Delete(Path.Combine(Common.GetAppDataPath(), "BillDetail_BankDetail.json"));
            await fetch.FillBillDetail(3, errors);
            // Group 3's file is gone and is reported as FillBillDetail_BankDetail. Group 5 adds no
            // error, so the list holds one entry.
            await fetch.FillBillDetail(5, errors);
            Assert.Single(errors);
            Assert.StartsWith("FillBillDetail_BankDetail = ", errors[0]);
        }
    }
}
