/*
 * When it starts, the activity binds its views, looks up the saved user name through CRMApi and
 * stops with a message when no user comes back. It then takes the user's database entry that
 * matches the saved DBName, waits for a login log to be stored, and checks the licence against the
 * server's date; a lapsed licence shows the expiry date instead of the menu. The menu and the
 * search box both work on lvList: picking an entry replaces its adapter, and typing filters
 * whichever adapter is in place.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using RenmeRix.Adapters;
using TelsaRel.Biz;
using TelsaRel.Entity;

namespace RenmeRix
{
    /// <summary>
    /// The launcher: signs in with the saved choices, logs the login and checks the licence. The
    /// main menu and the lists it opens stand behind that check.
    /// </summary>
    public class MainActivity : Activity
    {
        TextView tvMessage;
        ListView lvMenu;
        EditText etSearch;
        ListView lvList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Main);

            tvMessage = FindViewById<TextView>(Resource.Id.tvMessage);
            lvMenu = FindViewById<ListView>(Resource.Id.lvMenu);
            etSearch = FindViewById<EditText>(Resource.Id.etSearch);
            lvList = FindViewById<ListView>(Resource.Id.lvList);

            // OpenList switches on the Ids that ShowMainMenu gives its entries, so the menu
            // adapter has to report each entry's Id as the row id.
            lvMenu.ItemClick += (sender, e) => OpenList((int)e.Id);
            // The open list narrows as the user types, when its adapter can filter.
            etSearch.TextChanged += (sender, e) => (lvList.Adapter as IFilterable)?.Filter.InvokeFilter(new Java.Lang.String(etSearch.Text));

            var config = AppConfig.Instance;
            // The user and the matching database entry are kept on the shared AppConfig instance,
            // where later code reads them, such as the user name shown above the menu.
            config.AppUser = CRMApi.GetPersonAppUser(config.UserName);
            if (config.AppUser == null)
            {
                tvMessage.Text = "کاربر " + config.UserName + " یافت نشد";
                return;
            }
            // AppUserDB stays null when the list call gives null or no entry has the saved DBName;
            // the code carries on either way.
            config.AppUserDB = CRMApi.GetPersonAppUserDBList(config.AppUser.Id)?.Find(d => d.DBName == config.DBName);

            // Wait blocks until the log call completes, so the licence check runs only after the
            // login is recorded; a failing call surfaces here as an AggregateException.
            CRMApi.InsertLog(new PersonAppLog
            {
                PersonAppUserRef = config.AppUser.Id,
                LogType = (byte)enPersonAppLogType.Login,
                msg = config.DBName,
                CreationDate = DateTime.Now
            }).Wait();

            // The server time starts with the date; it is compared in the 10-character layout.
            string today = Common.GetDate10DigitFormat(CRMApi.GetCurrentTime().Split(' ')[0]);
            // For example, a server date of "1403/1/5" reaches HasLicense as "1403/01/05".
            if (!config.HasLicense(today))
            {
                tvMessage.Text = "مهلت استفاده از برنامه به پایان رسیده است " + config.GetAppExpireDate();
                return;
            }

            ShowMainMenu();
        }

        /// <summary>
        /// One menu entry per list that the access rights of the chosen database allow.
        /// </summary>
        public void ShowMainMenu()
        {
            var config = AppConfig.Instance;
            var menu = new List<MainMenuEntity>();
            // Entries keep fixed Ids 1 to 7 whatever access hides, so a hidden entry leaves a gap
            // rather than renumbering the rest; entry 7 needs no access right.
            if (config.HasAccess_Owner)
                menu.Add(new MainMenuEntity { Id = 1, Title = "مالکین" });
            if (config.HasAccess_Bank)
            {
                menu.Add(new MainMenuEntity { Id = 2, Title = "چک های پرداختی" });
                menu.Add(new MainMenuEntity { Id = 3, Title = "چک های دریافتی" });
                menu.Add(new MainMenuEntity { Id = 4, Title = "جمع چک ها به تاریخ" });
            }
            if (config.HasAccess_RecPay)
                menu.Add(new MainMenuEntity { Id = 5, Title = "دریافت و پرداخت" });
            if (config.HasAccess_SMBuy)
                menu.Add(new MainMenuEntity { Id = 6, Title = "جستجوی کالا" });
            menu.Add(new MainMenuEntity { Id = 7, Title = "اطلاعیه ها" });

            // Reached only after the user check, so AppUser is not null here.
            tvMessage.Text = config.AppUser.Name;
            lvMenu.Adapter = new MainMenuEntityAdapter(this, menu);
        }

        void OpenList(int menuId)
        {
            // An Id outside 1 to 7 leaves the current list in place, yet the search text below is
            // still cleared.
            switch (menuId)
            {
                case 1:
                    lvList.Adapter = new OwnerAdapter(this, new OwnerBiz().GetAllOwner());
                    break;
                case 2:
                    lvList.Adapter = new PayChequeAdapter(this, new PayChequePasNashodeBiz().GetAll());
                    break;
                case 3:
                    lvList.Adapter = new RecChequeAdapter(this, new RecChequePasNashodeBiz().GetAll());
                    break;
                case 4:
                    lvList.Adapter = new PCSarResidAdapter(this, new PCSarResidBiz().GetAll());
                    break;
                case 5:
                    lvList.Adapter = new RecPayAdapter(this, new RecPayBiz().GetAllRecPay(), 0);
                    break;
                case 6:
                    lvList.Adapter = new SearchItemAdapter(this, new gnrStuffBiz().GetAllSearchItem());
                    break;
                case 7:
                    // A null notification list is replaced by an empty one, so the adapter always
                    // gets a list.
                    lvList.Adapter = new NotificationAdapter(this,
                        CRMApi.GetPersonAppNotification(AppConfig.Instance.AppUser.Code) ?? new List<vwPersonAppNotification>());
                    break;
            }
            // Clearing the box raises TextChanged, which filters the new adapter with empty text
            // when it can filter.
            etSearch.Text = "";
        }
    }
}
