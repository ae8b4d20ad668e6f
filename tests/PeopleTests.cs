/*
 * Checks BuyerBiz and OwnerBiz against the local database: insert, list, search, lookup by id,
 * DLRef and code, then update and clear of the modified flag. Each test signs in with its own
 * customer code, so the two sets of rows never meet.
 */
using System.Linq;
using TelsaRel.Biz;
using TelsaRel.Entity;
using Xunit;

namespace RenmeRix.Tests
{
    public class PeopleTests : TestBase
    {
        [Fact]
        public void BuyersListFindUpdateAndClear()
        {
            SignIn(501);
            var biz = new BuyerBiz();
            biz.Insert(new Buyer { AppCustomerCode = 501, DBName = "Shop", Id = 1, Code = 7, Name = "Reza", DLRef = 70, IsModified = 0 });
            biz.Insert(new Buyer { AppCustomerCode = 501, DBName = "Shop", Id = 2, Code = 12, Name = "Ali", DLRef = 71, IsModified = 0 });
            // This row with Id 0 and Code 0 is left out of GetAllBuyer below. The remaining two
            // come back ordered by name.
            biz.Insert(new Buyer { AppCustomerCode = 501, DBName = "Shop", Id = 0, Code = 0, Name = "Cash", IsModified = 0 });

            Assert.Equal(new[] { "Ali", "Reza" }, biz.GetAllBuyer().Select(b => b.Name));
            // A search item's Name is the code right-aligned to width four, two spaces, then the
            // name.
            Assert.Contains(biz.GetAllSearchItem(), s => s.Id == 1 && s.Name == "   7  Reza");
            Assert.Equal("Ali", biz.GetBuyerById(2).Name);
            Assert.Equal("Ali", biz.GetBuyerByDlRef(71).Name);
            Assert.Equal("Reza", biz.GetBuyerByCode(7).Name);

            var buyer = biz.GetBuyerById(1);
            buyer.SMSNumber = "0912";
            buyer.Addr = "Tehran";
            biz.Update(buyer);
            // After Update, exactly this buyer is modified, and IsNewRecord stays 0.
            var saved = Assert.Single(biz.GetAllModified());
            Assert.Equal("0912 Tehran 0", saved.SMSNumber + " " + saved.Addr + " " + saved.IsNewRecord);

            biz.SetAllClear();
            Assert.Empty(biz.GetAllModified());
        }

        [Fact]
        public void OwnersListFindUpdateAndClear()
        {
            SignIn(502);
            var biz = new OwnerBiz();
            biz.Insert(new Owner { AppCustomerCode = 502, DBName = "Shop", Id = 1, Code = 7, Name = "Sara", DLRef = 80, IsModified = 0 });
            // Same Id and Code but another DBName. The single results below show that every list
            // is limited to the signed-in database.
            biz.Insert(new Owner { AppCustomerCode = 502, DBName = "Farm", Id = 1, Code = 7, Name = "Farm", IsModified = 0 });

            Assert.Equal("Sara", Assert.Single(biz.GetAllOwner()).Name);
            Assert.Equal("   7  Sara", Assert.Single(biz.GetAllSearchItem()).Name);
            Assert.Equal("Sara", biz.GetOwnerByDlRef(80).Name);
            Assert.Equal("Sara", biz.GetOwnerByCode(7).Name);

            var owner = biz.GetOwnerById(1);
            owner.Addr = "Karaj";
            biz.Update(owner);
            Assert.Equal("Karaj", Assert.Single(biz.GetAllModified()).Addr);
            biz.SetAllClear();
            Assert.Empty(biz.GetAllModified());
        }
    }
}
