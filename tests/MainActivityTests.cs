/*
 * Drives MainActivity end to end against the CRM replacement. Start sets the user and database in
 * the shared AppConfig and runs PerformCreate, Menu moves past the licence refusal with
 * ShowMainMenu, and Open clicks a menu row by its visible title and returns the list it shows.
 * Rows turns each adapter row into one string by walking its views with Texts, so assertions
 * compare plain text. Clear deletes the rows of customer 1001 from a local table, so each test
 * sees only the rows it inserts.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Widget;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    /// <summary>
    /// The app as the host runs it: MainActivity signs in as "demo" (customer 1001, database
    /// Shop); the lists are reached behind the licence check through ShowMainMenu.
    /// </summary>
    public class MainActivityTests : TestBase
    {
        /// <summary>
        /// Crm.Use starts the replacement on first use and sets CRM_URL. It runs before
        /// PerformCreate so the sign-in started there reaches the replacement. The database
        /// defaults to Shop.
        /// </summary>
        MainActivity Start(string dbName = "Shop")
        {
            Crm.Use();
            AppConfig.Instance.UserName = "demo";
            AppConfig.Instance.DBName = dbName;
            var activity = new MainActivity();
            activity.PerformCreate(null);
            return activity;
        }

        /// <summary>
        /// PerformCreate leaves the licence refusal showing with an empty menu, as the first test
        /// checks. Calling ShowMainMenu directly makes the lists reachable.
        /// </summary>
        static MainActivity Menu(MainActivity activity)
        {
            activity.ShowMainMenu();
            return activity;
        }

        static T View<T>(MainActivity activity, int id) where T : Android.Views.View
        {
            return activity.FindViewById<T>(id);
        }

        static ListView Open(MainActivity activity, string title)
        {
            var menu = View<ListView>(activity, Resource.Id.lvMenu);
            // The position comes from matching the rendered row text, so the title must equal the
            // whole row as Rows builds it.
            int position = Rows(menu).IndexOf(title);
            // The click goes through the menu adapter's item id. lvList is looked up only after
            // the click has built it.
            menu.PerformItemClick(null, position, menu.Adapter.GetItemId(position));
            return View<ListView>(activity, Resource.Id.lvList);
        }

        static List<string> Rows(ListView list)
        {
            var rows = new List<string>();
            // GetView is called with no view to reuse, so each row is built fresh. Its non-empty
            // texts are joined in view order. For example, an owner row rendering "   7  Sara" and
            // "0912" becomes "   7  Sara | 0912".
            for (int i = 0; i < list.Adapter.Count; i++)
                rows.Add(string.Join(" | ", Texts(list.Adapter.GetView(i, null, list)).Where(t => t != "")));
            return rows;
        }

        static IEnumerable<string> Texts(Android.Views.View view)
        {
            // Any TextView, which includes EditText, yields its own text. A ViewGroup is searched
            // depth first in child order, and any other view adds nothing.
            if (view is TextView text)
                return new[] { text.Text };
            if (view is Android.Views.ViewGroup group)
                return group.Children.SelectMany(Texts);
            return new string[0];
        }

        static void Clear(string table)
        {
            // The customer code is bound as a parameter, and only rows of customer 1001 are
            // removed.
            Db.Execute("delete from " + table + " where AppCustomerCode = ?", 1001);
        }

        [Fact]
        public void TheStartSignsInLogsTheLoginAndShowsTheLicenceRefusal()
        {
            // The count is taken before Start, so the row appended by the sign-in shows up as
            // exactly one more.
            int logs = Crm.Data["PersonAppLogs"].Count;
            var activity = Start();

            Assert.Equal(1001, AppConfig.Instance.AppUser.Code);
            Assert.Equal("Shop 1405", AppConfig.Instance.AppUserDB.DBTitle);
            var log = Crm.Data["PersonAppLogs"].Last();
            Assert.Equal(logs + 1, Crm.Data["PersonAppLogs"].Count);
            Assert.Equal("1 1", log["PersonAppUserRef"] + " " + log["LogType"]);
            // After sign-in the message shows the refusal text and the menu has no adapter yet.
            Assert.StartsWith("مهلت استفاده", View<TextView>(activity, Resource.Id.tvMessage).Text);
            Assert.Null(View<ListView>(activity, Resource.Id.lvMenu).Adapter);
        }

        [Fact]
        public void TheMenuHoldsTheListsTheAccessRightsAllow()
        {
            // The Shop database lists seven entries and Farm only four, following the rights each
            // database has in the CRM data.
            var shop = Rows(View<ListView>(Menu(Start()), Resource.Id.lvMenu));
            Assert.Equal(new[] { "مالکین", "چک های پرداختی", "چک های دریافتی", "جمع چک ها به تاریخ", "دریافت و پرداخت", "جستجوی کالا", "اطلاعیه ها" }, shop);

            var farm = Rows(View<ListView>(Menu(Start("Farm")), Resource.Id.lvMenu));
            Assert.Equal(new[] { "چک های پرداختی", "چک های دریافتی", "جمع چک ها به تاریخ", "اطلاعیه ها" }, farm);
        }

        [Fact]
        public void OwnersAreFilteredAsTheUserTypes()
        {
            Clear("Owner");
            Db.Insert(new Owner { AppCustomerCode = 1001, DBName = "Shop", Id = 1, Code = 7, Name = "Sara", SMSNumber = "0912" });
            Db.Insert(new Owner { AppCustomerCode = 1001, DBName = "Shop", Id = 2, Code = 12, Name = "Nima", SMSNumber = "0935" });
            var activity = Menu(Start());
            var list = Open(activity, "مالکین");
            // Codes are right-aligned to width four and followed by two spaces: 7 gives "   7" and
            // 12 gives "  12".
            Assert.Equal(new[] { "   7  Sara | 0912", "  12  Nima | 0935" }, Rows(list));

            var search = View<EditText>(activity, Resource.Id.etSearch);
            // Setting the text filters the open list at once, and "Nim" keeps only Nima. Clearing
            // it at 106 brings both rows back.
            search.Text = "Nim";
            Assert.Equal(new[] { "  12  Nima | 0935" }, Rows(list));
            search.Text = "";
            Assert.Equal(2, Rows(list).Count);
        }

        [Fact]
        public void PayAndReceivedChequesShowTheirDetails()
        {
            Clear("PayChequePasNashode");
            Clear("RecChequePasNashode");
            Db.Insert(new PayChequePasNashode { AppCustomerCode = 1001, DBName = "Shop", Id = 1, Number = 55, ChequeDate = "1405/01/01", RPDlTitle = "Ali", Description = "rent", Price = 1250000 });
            Db.Insert(new RecChequePasNashode { AppCustomerCode = 1001, DBName = "Shop", Id = 1, Number = 66, ChequeDate = "1405/02/01", RPDlTitle = "Reza", Description = "sale", fullBankName = "Melli Tehran", Price = 3000 });
            var activity = Menu(Start());
            // Prices get thousands separators, so 1250000 shows as "1,250,000". Received cheques
            // also show the bank name.
            Assert.Equal(new[] { "55 | 1405/01/01 | Ali | rent | 1,250,000" }, Rows(Open(activity, "چک های پرداختی")));
            Assert.Equal(new[] { "66 | 1405/02/01 | Reza | sale | Melli Tehran | 3,000" }, Rows(Open(activity, "چک های دریافتی")));
        }

        [Fact]
        public void ChequeTotalsPerDate()
        {
            Clear("PayChequePasNashode");
            Db.Insert(new PayChequePasNashode { AppCustomerCode = 1001, DBName = "Shop", Id = 1, ChequeDate = "1405/01/01", Price = 1000 });
            Db.Insert(new PayChequePasNashode { AppCustomerCode = 1001, DBName = "Shop", Id = 2, ChequeDate = "1405/01/01", Price = 500 });
            // Two cheques on the same date are summed into one row: 1000 + 500 gives "1,500".
            Assert.Equal(new[] { "1405/01/01 | 1,500" }, Rows(Open(Menu(Start()), "جمع چک ها به تاریخ")));
        }

        [Fact]
        public void ReceiptsAreGreenAndPaymentsRed()
        {
            Clear("RecPay");
            Clear("DL");
            Db.Insert(new DL { AppCustomerCode = 1001, DBName = "Shop", Id = 5, Title = "Ali" });
            // Id is left unset and filled in by Db.Insert, which is why the expected rows read
            // receipt.Id and payment.Id. DLRef 5 is shown as the DL title Ali.
            var receipt = new RecPay { AppCustomerCode = 1001, DBName = "Shop", Kind = 0, DLRef = 5, RPDate = "1405/01/01", Price = 2000, Description = "cash" };
            var payment = new RecPay { AppCustomerCode = 1001, DBName = "Shop", Kind = 1, DLRef = 5, RPDate = "1405/01/02", Price = 300, Description = "fee" };
            Db.Insert(receipt);
            Db.Insert(payment);
            var list = Open(Menu(Start()), "دریافت و پرداخت");
            Assert.Equal(new[] { receipt.Id + " | دریافت | Ali | 1405/01/01 | 2,000 | cash", payment.Id + " | پرداخت | Ali | 1405/01/02 | 300 | fee" }, Rows(list));
            // CurrentTextColor is an ARGB int, so the expected colours are converted with ToArgb
            // before comparing.
            Assert.Equal(Color.DarkGreen.ToArgb(), list.Adapter.GetView(0, null, list).FindViewById<TextView>(Resource.Id.lblType).CurrentTextColor);
            Assert.Equal(Color.Red.ToArgb(), list.Adapter.GetView(1, null, list).FindViewById<TextView>(Resource.Id.tvPrice).CurrentTextColor);
        }

        [Fact]
        public void StuffSearchIsFilteredAsTheUserTypes()
        {
            Clear("GnrStuff");
            Db.Insert(new gnrStuff { AppCustomerCode = 1001, DBName = "Shop", Id = 1, Code = 3, Title = "Rice" });
            Db.Insert(new gnrStuff { AppCustomerCode = 1001, DBName = "Shop", Id = 2, Code = 4, Title = "Tea" });
            var activity = Menu(Start());
            var list = Open(activity, "جستجوی کالا");
            View<EditText>(activity, Resource.Id.etSearch).Text = "Tea";
            Assert.Equal(new[] { "   4  Tea" }, Rows(list));
        }

        [Fact]
        public void NotificationsComeFromTheCrm()
        {
            // Both notifications come from the copied CRM data, not from the local database.
            Assert.Equal(new[] { "New prices are published", "Backup your data" }, Rows(Open(Menu(Start()), "اطلاعیه ها")));
        }
    }
}
