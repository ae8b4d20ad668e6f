/*
 * Runs the list Biz classes for ConfigBiz, DLBiz, StoreBiz, gnrLookupBiz, gnrStuffBiz and
 * PersonPicBiz with inserts and lookups for the signed-in customer. The asserts pin the sort
 * order, the padded Name text of search items and the case rules for config names. They also pin
 * the modified flag of DLs and how pictures are numbered and found through buyers and owners.
 */
using System.IO;
using System.Linq;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class ListTests : TestBase
    {
        [Fact]
        public void ConfigValuesFromTheDatabaseAndFromAFile()
        {
            SignIn(701);
            var biz = new ConfigBiz();
            biz.Insert(new Config { AppCustomerCode = 701, DBName = "Shop", Name = "Currency", Value = "Rial" });
            // The database lookup ignores case, so "currency" finds "Currency"; a missing name
            // gives an empty string, not null.
            Assert.Equal("Rial", biz.GetConfigValue("currency"));
            Assert.Equal("", biz.GetConfigValue("Missing"));
            Assert.Single(biz.GetAll());

            var folder = Directory.CreateDirectory(Path.Combine(Common.GetAppDataPath(), "cfg701")).FullName;
            // The JSON file lookup is case sensitive, so "tax" is not found, and a folder without
            // Config.json also gives an empty string.
            File.WriteAllText(Path.Combine(folder, "Config.json"), "[{\"Name\":\"Tax\",\"Value\":\"9\"}]");
            Assert.Equal("9", biz.GetConfigValueFromJsonFile(folder, "Tax"));
            Assert.Equal("", biz.GetConfigValueFromJsonFile(folder, "tax"));
            Assert.Equal("", biz.GetConfigValueFromJsonFile(Path.Combine(folder, "none"), "Tax"));
        }

        [Fact]
        public void DLsListFindModifiedAndClear()
        {
            SignIn(702);
            var biz = new DLBiz();
            biz.Insert(new DL { AppCustomerCode = 702, DBName = "Shop", Id = 2, Title = "Cash", IsModified = 1 });
            biz.Insert(new DL { AppCustomerCode = 702, DBName = "Shop", Id = 1, Title = "Bank", IsModified = 0 });
            biz.Insert(new DL { AppCustomerCode = 702, DBName = "Shop", Id = 0, Title = "Zero", IsModified = 0 });

            // Only Bank and Cash are listed, so the row with Id 0 is not part of GetAllDL.
            Assert.Equal(new[] { "Bank", "Cash" }, biz.GetAllDL().Select(d => d.Title));
            Assert.Equal("Cash", biz.GetDLById(2).Title);
            Assert.Equal("Cash", Assert.Single(biz.GetAllModified()).Title);
            // After SetAllClear, GetAllModified comes back empty.
            biz.SetAllClear();
            Assert.Empty(biz.GetAllModified());
        }

        [Fact]
        public void StoresLookupsAndStuff()
        {
            SignIn(703);
            Db.Insert(new Store { AppCustomerCode = 703, DBName = "Shop", Id = 1, Code = 12, Title = "Depot", IsActive = 1, DLRef = 90 });
            Db.Insert(new Store { AppCustomerCode = 703, DBName = "Shop", Id = 2, Code = 3, Title = "Main", IsActive = 1 });
            Db.Insert(new Store { AppCustomerCode = 703, DBName = "Shop", Id = 3, Code = 1, Title = "Closed", IsActive = 0 });
            var stores = new StoreBiz();
            // Only active stores are listed, in Code order: Main (3) before Depot (12). Closed is
            // left out, but GetById and GetByCode still find it.
            Assert.Equal(new[] { "Main", "Depot" }, stores.GetAll().Select(s => s.Title));
            // A search item name pads the code to four characters, then adds two spaces and the
            // title: code 3 gives "   3  Main".
            Assert.Contains(stores.GetAllSearchItem(), s => s.Name == "   3  Main");
            Assert.Equal("Closed", stores.GetById(3).Title);
            Assert.Equal("Depot", stores.GetByDlRef(90).Title);
            Assert.Equal("Closed", stores.GetByCode(1).Title);

            var lookups = new gnrLookupBiz();
            lookups.Insert(new gnrLookup { AppCustomerCode = 703, DBName = "Shop", Id = 1, Kind = "Unit", Code = 7, Title = "Kg" });
            lookups.Insert(new gnrLookup { AppCustomerCode = 703, DBName = "Shop", Id = 2, Kind = "Bank", Code = 2, Title = "Melli" });
            Assert.Equal(new[] { "Melli", "Kg" }, lookups.GetAll().Select(l => l.Title));
            Assert.Equal("Kg", Assert.Single(lookups.GetAllByKind("Unit")).Title);
            // GetAllSearchItem with a Kind lists only that kind's items, in the same padded form.
            Assert.Equal("   7  Kg", Assert.Single(lookups.GetAllSearchItem("Unit")).Name);
            Assert.Equal("Melli", lookups.GetById(2).Title);
            Assert.Equal("Kg", lookups.GetByCode(7).Title);

            var stuff = new gnrStuffBiz();
            stuff.Insert(new gnrStuff { AppCustomerCode = 703, DBName = "Shop", Id = 1, Code = 12, Title = "Pen" });
            stuff.Insert(new gnrStuff { AppCustomerCode = 703, DBName = "Shop", Id = 2, Code = 4, Title = "Ink" });
            Assert.Equal(new[] { "Ink", "Pen" }, stuff.GetAll().Select(s => s.Title));
            Assert.Contains(stuff.GetAllSearchItem(), s => s.Name == "  12  Pen");
            Assert.Equal("Ink", stuff.GetById(2).Title);
            Assert.Equal("Pen", stuff.GetByCode(12).Title);
        }

        [Fact]
        public void PersonPicturesGetTheNextIdFromOneAndResolveThroughBuyersAndOwners()
        {
            SignIn(704);
            // The table is emptied so that numbering from 1 can be checked.
            Db.Execute("delete from PersonPic");
            var biz = new PersonPicBiz();
            var first = new PersonPic { AppCustomerCode = 704, DBName = "Shop", PersonRef = 40, Pic = new byte[] { 1 } };
            // Insert fills in Id when none is given: the first picture gets 1 and the next gets 2.
            biz.Insert(first);
            biz.Insert(new PersonPic { AppCustomerCode = 704, DBName = "Shop", PersonRef = 41, Pic = new byte[] { 2 } });
            Assert.Equal(1, first.Id);
            Assert.Equal(new byte[] { 2 }, biz.GetPersonPicById(2).Pic);
            Assert.Equal(2, biz.GetAllPersonPic().Count);

            // Another customer's picture of the same person ref is not this customer's.
            Db.Insert(new PersonPic { AppCustomerCode = 705, DBName = "Shop", Id = 9, PersonRef = 40, Pic = new byte[] { 9 } });
            new BuyerBiz().Insert(new Buyer { AppCustomerCode = 704, DBName = "Shop", Id = 1, DLRef = 50, PersonRef = 40 });
            new OwnerBiz().Insert(new Owner { AppCustomerCode = 704, DBName = "Shop", Id = 1, DLRef = 51, PersonRef = 41 });
            // The first argument picks where the DL is looked up. With 1, DL 50 leads to the
            // buyer, and with 2, DL 51 leads to the owner; each PersonRef then gives the picture.
            // With 3, DL 50 gives null.
            Assert.Equal(1, biz.GetPersonPicByDL(1, 50).Id);
            Assert.Equal(2, biz.GetPersonPicByDL(2, 51).Id);
            Assert.Null(biz.GetPersonPicByDL(3, 50));

            biz.Delete(first);
            // Customer 705 still has a picture of person 40, so this null shows the lookup keeps
            // to the signed-in customer.
            Assert.Null(biz.GetPersonPicByPersonRef(40));
        }
    }
}
