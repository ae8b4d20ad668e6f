/*
 * Gives callers buyer data through a BuyerDao owned by each instance. Every member except
 * GetAllBuyer forwards straight to the DAO, including the GetAllModified and SetAllClear pair.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class BuyerBiz
    {
        private BuyerDao dao;

        public BuyerBiz()
        {
            this.dao = new BuyerDao();
        }

        public void Insert(Buyer b)
        {
            this.dao.Insert(b);

        }

        public void Update(Buyer b)
        {
            this.dao.Update(b);
        }

        public void Delete(Buyer b)
        {
            this.dao.Delete(b);
        }

        public List<Buyer> GetAllBuyer()
        {
            // Drops buyers whose Id is zero or negative and sorts the rest by Name with the
            // default string comparer. For example, Ids 3 ("B"), 0 and 5 ("A") yield A, then B.
            // The other lookups in this class do not apply this filter.
            return this.dao.GetAllBuyer().FindAll(b => b.Id > 0).OrderBy(b => b.Name).ToList<Buyer>();
        }

        public List<SearchItem> GetAllSearchItem()
        {
            return this.dao.GetAllSearchItem();
        }

        public Buyer GetBuyerById(int id)
        {
            return this.dao.GetBuyerById(id);
        }

        public Buyer GetBuyerByDlRef(int dlRef)
        {
            return this.dao.GetBuyerByDlRef(dlRef);
        }

        public Buyer GetBuyerByCode(int code)
        {
            return this.dao.GetBuyerByCode(code);
        }

        public List<Buyer> GetAllModified()
        {
            return this.dao.GetAllModified();
        }

        public void SetAllClear()
        {
            this.dao.SetAllClear();
        }
    }
}
