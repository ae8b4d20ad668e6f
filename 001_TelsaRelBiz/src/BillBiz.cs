/*
 * Exposes bill records to callers by forwarding every call to one BillDao that each BillBiz
 * creates in its constructor. It adds no filtering, validation or caching, so results, errors and
 * empty cases are whatever the DAO produces.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class BillBiz
    {
        private BillDao dao;

        public BillBiz()
        {
            this.dao = new BillDao();
        }

        public void Insert(Bill b)
        {
            this.dao.Insert(b);

        }

        public void Update(Bill b)
        {
            this.dao.Update(b);
        }

        public void Delete(Bill b)
        {
            this.dao.Delete(b);
        }

        public List<Bill> GetAllBill()
        {
            return this.dao.GetAllBill();
        }

        public Bill GetBillByDlRef(int dlRef)
        {
            return this.dao.GetBillByDlRef(dlRef);
        }

        /// <summary>
        /// Both arguments reach the DAO unchanged, so the effect of withTasvieh is decided entirely
        /// there.
        /// </summary>
        public List<Bill> GetAllBillByDlGroupRef(int dlGroupRef, bool withTasvieh)
        {
            return this.dao.GetAllBillByDlGroupRef(dlGroupRef, withTasvieh);
        }

        public Bill GetBillByRealCode(int realCode)
        {
            return this.dao.GetBillByRealCode(realCode);
        }
    }
}
