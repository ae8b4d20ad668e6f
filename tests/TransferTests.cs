/*
 * Checks TransferBiz's export files in the transfer folder. CreateModifiedJSONs writes modified
 * rows to T_<table>.json files and clears their modified flags. GetSavedRecPay and GetSavedBuySM
 * read those files back, and the Delete…InJSON methods remove one row by id. A file can hold
 * several JSON arrays back to back, which is why the raw reads merge them before parsing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class TransferTests : TestBase
    {
        static string TransferFile(string name) => Path.Combine(Common.GetAppTransferPath(), name);

        [Fact]
        public void ModifiedRowsAreWrittenMergedAndCleared()
        {
            SignIn(901);
            new BuyerBiz().Insert(new Buyer { AppCustomerCode = 901, DBName = "Shop", Id = 1, Name = "Ali", IsModified = 1 });
            new OwnerBiz().Insert(new Owner { AppCustomerCode = 901, DBName = "Shop", Id = 1, Name = "Sara", IsModified = 1 });
            var recPay = new RecPay { AppCustomerCode = 901, DBName = "Shop", RPDate = "1405/01/01", Price = 5, IsModified = 1 };
            new RecPayBiz().Insert(recPay);
            new BuySMBiz().Insert(new BuySM { AppCustomerCode = 901, DBName = "Shop", Date = "1405/01/01", IsModified = 1 });

            var transfer = new TransferBiz();
            Assert.Empty(transfer.CreateModifiedJSONs());
            // Replacing "][" with "," merges arrays written one after another into a single list.
            Assert.Contains(JsonConvert.DeserializeObject<List<Buyer>>(File.ReadAllText(TransferFile("T_Buyer.json")).Replace("][", ",")), b => b.Name == "Ali");
            Assert.Contains(JsonConvert.DeserializeObject<List<Owner>>(File.ReadAllText(TransferFile("T_Owner.json")).Replace("][", ",")), o => o.Name == "Sara");
            // The BuySM file is read through GetSavedBuySM rather than by hand.
            Assert.Single(transfer.GetSavedBuySM(TransferFile("T_BuySM.json")), b => b.AppCustomerCode == 901);
            Assert.Empty(new BuyerBiz().GetAllModified());
            Assert.Empty(new RecPayBiz().GetAllModified());

            // A second export replaces the earlier copy of the same receipt.
            recPay.Price = 8;
            // The flag is set again so the next export picks up the changed receipt.
            recPay.IsModified = 1;
            new RecPayBiz().Update(recPay);
            Assert.Empty(transfer.CreateModifiedJSONs());
            // Exactly one saved copy has this Id, and it holds the new price 8.
            Assert.Equal(8m, Assert.Single(transfer.GetSavedRecPay(TransferFile("T_RecPay.json")), r => r.Id == recPay.Id).Price);
        }

        [Fact]
        public void DeletingFromTheFileKeepsTheOtherRows()
        {
            SignIn(902);
            var transfer = new TransferBiz();
            // Both files are written directly with ids 9001 and 9002, so no database rows are
            // needed.
            Common.CreateJSONFile(new[] { new RecPay { Id = 9001 }, new RecPay { Id = 9002 } }, TransferFile("T_RecPay.json"), false);
            Common.CreateJSONFile(new[] { new BuySM { Id = 9001 }, new BuySM { Id = 9002 } }, TransferFile("T_BuySM.json"), false);

            // Each delete removes only its id from its own file and keeps the other row.
            transfer.DeleteRecPayInJSON(9001);
            transfer.DeleteBuySMInJSON(9002);
            Assert.Equal(new[] { 9002 }, transfer.GetSavedRecPay(TransferFile("T_RecPay.json")).Select(r => r.Id));
            Assert.Equal(new[] { 9001 }, transfer.GetSavedBuySM(TransferFile("T_BuySM.json")).Select(r => r.Id));
        }
    }
}
