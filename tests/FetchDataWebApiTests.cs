/*
 * Builds a DataSet in memory, one table per entity through the Table helper, and hands it to each
 * Fill method of FetchDataWebApi, which stores the rows in the local database. The tests pass an
 * empty URL and supply all data in the DataSet. A row that cannot be stored is added to the shared
 * errors list, and the table's other rows are still stored.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class FetchDataWebApiTests : TestBase
    {
        /// <summary>
        /// This customer code keeps these rows apart from other tests' rows; the second test uses
        /// Code + 1.
        /// </summary>
        const int Code = 301;

        [Fact]
        public async Task EachTenTablesLoadFromADataSetAndABadRowIsReported()
        {
            var ds = new DataSet();
            ds.Tables.Add(Table(
                new Buyer { AppCustomerCode = Code, DBName = "Shop", Id = 1, Code = 7, Name = "Ali", SMSNumber = "0912" },
                new Buyer { AppCustomerCode = Code, DBName = "Shop", Id = 2, Code = 8, Name = "Reza" },
                new Buyer { AppCustomerCode = Code, DBName = "Shop", Id = 1, Code = 9, Name = "Twice" }));
            ds.Tables.Add(Table(new ChequeBookPasNashode { AppCustomerCode = Code, DBName = "Shop", DLRef = 5 }));
            ds.Tables.Add(Table(new DL { AppCustomerCode = Code, DBName = "Shop", Id = 1, Title = "Cash" }));
            ds.Tables.Add(Table(new gnrLookup { AppCustomerCode = Code, DBName = "Shop", Id = 1, Kind = "Unit" }));
            ds.Tables.Add(Table(new gnrStuff { AppCustomerCode = Code, DBName = "Shop", Id = 1, Title = "Rice" }));
            ds.Tables.Add(Table(new Owner { AppCustomerCode = Code, DBName = "Shop", Id = 1, Name = "Sara" }));
            ds.Tables.Add(Table(new PayChequePasNashode { AppCustomerCode = Code, DBName = "Shop", Id = 1, Price = 10 }));
            ds.Tables.Add(Table(new RecChequePasNashode { AppCustomerCode = Code, DBName = "Shop", Id = 1 }));
            ds.Tables.Add(Table(new PersonPic { AppCustomerCode = Code, DBName = "Shop", Id = 1, PersonRef = 3 }));
            ds.Tables.Add(Table(new Store { AppCustomerCode = Code, DBName = "Shop", Id = 1, Title = "Main" }));

            var errors = new List<string>();
            var fetch = new FetchDataWebApi("", Code, "Shop");
            // Each Fill method reads its own entity's table from the DataSet and appends any
            // failure to the same errors list.
            await fetch.FillBuyer(ds, errors);
            await fetch.FillChequeBookPasNashode(ds, errors);
            await fetch.FillDL(ds, errors);
            await fetch.FillgnrLookup(ds, errors);
            await fetch.FillgnrStuff(ds, errors);
            await fetch.FillOwner(ds, errors);
            await fetch.FillPayChequePasNashode(ds, errors);
            await fetch.FillRecChequePasNashode(ds, errors);
            await fetch.FillPersonPic(ds, errors);
            await fetch.FillStore(ds, errors);

            // Only the text before the first colon is compared; whatever follows it is not
            // checked.
            Assert.Equal(new[] { "FillBuyer  Code= 9 Twice" }, errors.Select(e => e.Split(':')[0]));
            var buyers = Db.Table<Buyer>().Where(b => b.AppCustomerCode == Code).OrderBy(b => b.Id).ToList();
            // Ali and Reza are both stored despite the failed third row, so one bad row does not
            // stop the rest of the table.
            Assert.Equal(new[] { "Ali", "Reza" }, buyers.Select(b => b.Name));
            // Each row keeps its own values: Reza has no SMS number.
            Assert.Null(buyers[1].SMSNumber);
            // Each of the other nine tables had one row, and each is stored once for this
            // customer.
            Assert.Single(Db.Table<ChequeBookPasNashode>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<DL>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<gnrLookup>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<gnrStuff>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<Owner>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<PayChequePasNashode>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<RecChequePasNashode>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<PersonPic>().Where(b => b.AppCustomerCode == Code));
            Assert.Single(Db.Table<Store>().Where(b => b.AppCustomerCode == Code));
        }

        [Fact]
        public async Task StuffErrorsAreReportedUnderTheirOwnName()
        {
            var ds = new DataSet();
            ds.Tables.Add(Table(
                new gnrStuff { AppCustomerCode = Code + 1, DBName = "Shop", Id = 1, Title = "Rice" },
                new gnrStuff { AppCustomerCode = Code + 1, DBName = "Shop", Id = 1, Title = "Rice" }));
            var errors = new List<string>();
            await new FetchDataWebApi("", Code + 1, "Shop").FillgnrStuff(ds, errors);
            // The stuff error names FillgnrStuff and shows the Id and Title, not the Code and Name
            // used for buyers.
            Assert.StartsWith("FillgnrStuff    Id= 1 Rice", Assert.Single(errors));
        }
    }
}
