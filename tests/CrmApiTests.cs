/*
 * Drives the static CRMApi against the service that Crm.Use or Crm.UseStopped sets up, and reads
 * Crm.Data to see what a call stored. The tests cover sign-in lookups, activation codes, server
 * time, logs, config values, notifications and tutorials. The last test checks the fallback each
 * call returns when the service is stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class CrmApiTests : TestBase
    {
        [Fact]
        public void SignInDataByUserNameAndUserId()
        {
            Crm.Use();
            var user = CRMApi.GetPersonAppUser("demo");
            Assert.Equal(1001, user.Code);
            Assert.Equal(Crm.Url, user.PublishUrl);
            Assert.Equal(new[] { "Shop", "Farm" }, CRMApi.GetPersonAppUserDBList(user.Id).Select(d => d.DBName));
            // An unknown user name gives null instead of an exception.
            Assert.Null(CRMApi.GetPersonAppUser("nobody"));
        }

        [Fact]
        public async Task ActivationCodesAreListedAndMarkedViewed()
        {
            Crm.Use();
            // GetPersonActivationCodeList returns raw JSON text, which DeserializeObject turns
            // into the list; person 1002 has exactly one code.
            var codes = CRMApi.DeserializeObject<List<vwPersonActivationCode>>(await CRMApi.GetPersonActivationCodeList(1002));
            var code = Assert.Single(codes);
            code.IsViewedByPhone = 1;
            // SetPACIsViewed sends the changed list back, and reading the list again shows that
            // flag 1 was stored.
            await CRMApi.SetPACIsViewed(codes);
            var stored = CRMApi.DeserializeObject<List<vwPersonActivationCode>>(await CRMApi.GetPersonActivationCodeList(1002));
            Assert.Equal((byte?)1, stored[0].IsViewedByPhone);
        }

        [Fact]
        public async Task TimeLogsAndConfigValues()
        {
            Crm.Use();
            // The time comes back as text shaped like 1405/01/01 12:00:00, as the pattern
            // requires.
            Assert.Matches(@"^\d{4}/\d{2}/\d{2} \d{2}:\d{2}:\d{2}$", CRMApi.GetCurrentTime());

            await CRMApi.InsertLog(new PersonAppLog { PersonAppUserRef = 2, LogType = (byte)enPersonAppLogType.LoadData, msg = "loaded" });
            var log = Crm.Data["PersonAppLogs"].Last();
            // The stored row is checked, and there the LoadData enum value appears as 2.
            Assert.Equal("2 2 loaded", log["PersonAppUserRef"] + " " + log["LogType"] + " " + log["msg"]);

            Assert.Equal("publish", CRMApi.GetConfigValue("PublishUserName"));
            CRMApi.SetConfig("BannerText", "Sale");
            Assert.Equal("Sale", CRMApi.GetConfigValue("BannerText"));
        }

        [Fact]
        public void NotificationsOfAPerson()
        {
            Crm.Use();
            Assert.Equal(new[] { "Welcome" }, CRMApi.GetPersonAppNotification(1002).Select(n => n.Msg));
        }

        [Fact]
        public async Task TutorialsVisitsAndUserLearns()
        {
            Crm.Use();
            Assert.Equal(new[] { "Getting started", "Reports" }, CRMApi.GetAllLearnGroups().Select(g => g.Title));
            Assert.Equal(new[] { "Sign in", "Receipts" }, CRMApi.GetLearnsByGroup(1).Select(l => l.Title));
            var learn = Assert.Single(CRMApi.GetLearnsById(3));
            Assert.Equal("Account statement", learn.Title);

            // IncrementVisit returns the new count as text, so two calls in a row differ by one
            // whatever the starting count.
            int first = int.Parse(CRMApi.IncrementVisit(3));
            Assert.Equal(first + 1, int.Parse(CRMApi.IncrementVisit(3)));

            await CRMApi.InsertPersonAppUserLearn(new vwPersonAppUserLearn { PersonAppUserRef = 1, LearnRef = 3, UserName = "demo" });
            Assert.Equal("3", Crm.Data["PersonAppUserLearns"].Last()["LearnRef"].ToString());
        }

        [Fact]
        public async Task WithTheServerStoppedEachCallGivesItsFallback()
        {
            // With the service stopped, no call throws. Lookups give null, text results give an
            // empty string, IncrementVisit gives "-1", and calls with no result just return.
            Crm.UseStopped();
            Assert.Null(CRMApi.GetPersonAppUser("demo"));
            Assert.Null(CRMApi.GetPersonAppUserDBList(1));
            Assert.Equal("", await CRMApi.GetPersonActivationCodeList(1001));
            Assert.Equal("", CRMApi.GetCurrentTime());
            Assert.Equal("", CRMApi.GetConfigValue("PublishURL"));
            Assert.Null(CRMApi.GetPersonAppNotification(1001));
            Assert.Null(CRMApi.GetAllLearnGroups());
            Assert.Null(CRMApi.GetLearnsByGroup(1));
            Assert.Null(CRMApi.GetLearnsById(1));
            Assert.Equal("-1", CRMApi.IncrementVisit(1));
            await CRMApi.InsertLog(new PersonAppLog());
            await CRMApi.SetPACIsViewed(new List<vwPersonActivationCode>());
            CRMApi.SetConfig("A", "B");

            var errors = new List<string>();
            // FillBillAsync does not throw either; it adds exactly one error that starts with
            // "FillBill  Call Api ".
            await new FetchDataWebApi(Environment.GetEnvironmentVariable("CRM_URL"), 1001, "Shop").FillBillAsync(1, errors);
            Assert.StartsWith("FillBill  Call Api ", Assert.Single(errors));
        }
    }
}
