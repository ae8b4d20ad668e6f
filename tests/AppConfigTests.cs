/*
 * Checks the AppConfig singleton after a SignIn: saved choices survive a file round trip, access
 * flags and ad limits come from the user records, an encoded expiry gives no licence, and dates
 * are padded.
 */
using System.IO;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class AppConfigTests : TestBase
    {
        [Fact]
        public void SavedChoicesComeBackAndABadFileLeavesTheFields()
        {
            SignIn(101);
            var config = AppConfig.Instance;
            config.DBName = "Shop";
            config.DBNameIndex = 2;
            config.SaveToFile();

            // Every saved field is changed first, so the asserts after LoadFromFile prove the
            // values come from the file.
            config.UserName = null;
            config.DBName = "Other";
            config.DBNameIndex = 0;
            config.LoadFromFile();
            Assert.Equal("user101", config.UserName);
            Assert.Equal("Shop", config.DBName);
            Assert.Equal(2, config.DBNameIndex);

            var file = Path.Combine(Common.GetAppPath(), "AppConfig.json");
            // A malformed file neither throws nor resets fields: DBName keeps "Shop". With the
            // file deleted, loading again still leaves UserName at "user101".
            File.WriteAllText(file, "{ not json");
            config.LoadFromFile();
            Assert.Equal("Shop", config.DBName);
            File.Delete(file);
            config.LoadFromFile();
            Assert.Equal("user101", config.UserName);
        }

        [Fact]
        public void AccessRightsFollowTheUserDatabase()
        {
            SignIn(102);
            var config = AppConfig.Instance;
            Assert.True(config.HasAccess_Owner);

            // AccessOwner 0 denies access, 1 grants it, and a null AccessRecPay also counts as
            // access.
            config.AppUserDB = new vwPersonAppUserDB { AccessOwner = 0, AccessBank = 1, AccessRecPay = null };
            Assert.False(config.HasAccess_Owner);
            Assert.True(config.HasAccess_Bank);
            Assert.True(config.HasAccess_RecPay);
        }

        [Fact]
        public void AdLimitsPreferAPositiveUserValue()
        {
            SignIn(103);
            var config = AppConfig.Instance;
            config.ad_banner_max = 4;
            config.ad_banner_interval = 30;
            // The user's max of 9 wins over the config's 4, but a user interval of 0 is not
            // positive, so the config's 30 is used. With AppUser null, the config's 4 comes back.
            config.AppUser.ad_banner_max = 9;
            config.AppUser.ad_banner_interval = 0;
            Assert.Equal(9, config.GetAdBannerMax);
            Assert.Equal(30, config.GetAdBannerInterval);

            config.AppUser = null;
            Assert.Equal(4, config.GetAdBannerMax);
        }

        [Fact]
        public void TheLicenceIsRefusedThroughTheDecoderStandIn()
        {
            SignIn(104);
            // For this stored expiry value, GetAppExpireDate is expected to give an empty string
            // and HasLicense to refuse the date.
            AppConfig.Instance.AppUser.ExpireDate = "encoded";
            Assert.Equal("", AppConfig.Instance.GetAppExpireDate());
            Assert.False(AppConfig.Instance.HasLicense("1405/09/22"));
        }

        [Fact]
        public void DatesArePaddedToTenCharacters()
        {
            Assert.Equal("1403/01/05", Common.GetDate10DigitFormat("1403/1/5"));
        }
    }
}
