/*
 * Runs the publish and transfer paths against the CRM replacement as customer 1001 on Shop.
 * FetchDataWebApi pulls bills and bill details into local tables, OnlineTransfer sends and
 * receives files held in Crm.Data.Files under "1001/Shop/", and TransferBiz uploads its exports
 * when working online. Uploads are checked by polling with WaitForFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class PublishTests : TestBase
    {
        static void SignInDemo()
        {
            Crm.Use();
            SignIn(1001, "Shop");
        }

        [Fact]
        public async Task BillsAndDetailsFromThePublishServiceAreReplacedNotDoubled()
        {
            SignInDemo();
            var errors = new List<string>();
            var fetch = new FetchDataWebApi(Crm.Url, 1001, "Shop");
            // The same fetches run twice. The final counts equal one run's, so a second fetch
            // replaces rows rather than adding them.
            for (int run = 0; run < 2; run++)
            {
                await fetch.FillBillAsync(1, errors);
                await fetch.FillBillDetailAsync(errors);
                await fetch.FillBillDetailAsync(2, errors);
            }
            Assert.Empty(errors);
            Assert.Equal(new[] { "Buyer Ali", "Buyer Reza" }, new BillBiz().GetAllBill().Select(b => b.Title).OrderBy(t => t));
            Assert.Equal(new[] { 1, 2, 3 }, new BillDetailBiz().GetAllBillDetail().Select(d => d.VoucherDetailRef).OrderBy(v => v));
        }

        [Fact]
        public void TransferFilesGoUpAndComeDown()
        {
            SignInDemo();
            var file = Path.Combine(Common.GetAppTransferPath(), "T_Up.json");
            File.WriteAllText(file, "[1]");
            new OnlineTransfer().Send(file);
            // Uploaded files are keyed by customer code, database name and file name.
            WaitForFile("1001/Shop/T_Up.json");
            Assert.Equal("[1]", Encoding.UTF8.GetString(Crm.Data.Files["1001/Shop/T_Up.json"]));

            var folder = Directory.CreateDirectory(Path.Combine(Common.GetAppDataPath(), "received")).FullName;
            new OnlineTransfer(new List<string> { "Buyer.json" }, null, null).Receive(folder);
            Assert.Contains("Ali", File.ReadAllText(Path.Combine(folder, "Buyer.json")));
        }

        [Fact]
        public void ReceiveAsyncCallsBackOnceAllFilesAreDown()
        {
            SignInDemo();
            Crm.Data.Files["1001/Shop/Second.json"] = Encoding.UTF8.GetBytes("[2]");
            var folder = Directory.CreateDirectory(Path.Combine(Common.GetAppDataPath(), "receivedAsync")).FullName;
            int calls = 0;
            var done = new ManualResetEventSlim();
            // The callback counts its calls. Exactly one call is expected after both files are
            // down.
            var transfer = new OnlineTransfer(new List<string> { "Buyer.json", "Second.json" }, () => { calls++; done.Set(); return true; }, null);
            transfer.ReceiveAsync(folder);
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal(1, calls);
            Assert.Equal("[2]", File.ReadAllText(Path.Combine(folder, "Second.json")));

            // A file that fails to download does not report the transfer as done.
            var failed = new ManualResetEventSlim();
            new OnlineTransfer(new List<string> { "Buyer.json", "Missing.json" }, () => { failed.Set(); return true; }, null).ReceiveAsync(folder);
            // No callback within three seconds is taken to mean none comes.
            Assert.False(failed.Wait(TimeSpan.FromSeconds(3)));
        }

        [Fact]
        public void WrongCredentialsAreRefused()
        {
            SignInDemo();
            var transfer = new OnlineTransfer(new List<string> { "Buyer.json" }, null, null);
            // The changed PublishPass is restored in finally, so later tests still sign in even if
            // this one fails.
            CRMApi.SetConfig("PublishPass", "changed");
            try
            {
                var folder = Directory.CreateDirectory(Path.Combine(Common.GetAppDataPath(), "refused")).FullName;
                // The refusal surfaces as a WebException whose response carries HTTP 401.
                var error = Assert.Throws<WebException>(() => transfer.Receive(folder));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)error.Response).StatusCode);
            }
            finally
            {
                CRMApi.SetConfig("PublishPass", "publish-pass");
            }
        }

        [Fact]
        public void WorkingOnlineUploadsEachWrittenFile()
        {
            SignInDemo();
            AppConfig.Instance.IsWorkOnLine = true;
            // An earlier upload is removed first, so WaitForFile cannot succeed on a stale copy.
            Crm.Data.Files.Remove("1001/Shop/T_Owner.json");
            // The other exported tables are emptied, so the owner is the only modified row.
            foreach (var table in new[] { "Buyer", "Owner", "RecPay", "BuySM" })
                Db.Execute("delete from " + table + " where AppCustomerCode = ?", 1001);
            new OwnerBiz().Insert(new Owner { AppCustomerCode = 1001, DBName = "Shop", Id = 77, Name = "Online", IsModified = 1 });
            try
            {
                Assert.Empty(new TransferBiz().CreateModifiedJSONs());
                WaitForFile("1001/Shop/T_Owner.json");
                Assert.Contains("Online", Encoding.UTF8.GetString(Crm.Data.Files["1001/Shop/T_Owner.json"]));
            }
            finally
            {
                AppConfig.Instance.IsWorkOnLine = false;
            }
        }

        static void WaitForFile(string path)
        {
            // Polls for up to 100 × 100 ms, about ten seconds. On timeout it returns quietly, and
            // the next assertion fails instead.
            for (int i = 0; i < 100 && !Crm.Data.Files.ContainsKey(path); i++)
                Thread.Sleep(100);
        }
    }
}
