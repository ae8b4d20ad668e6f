/*
 * Gives callers owner data through an OwnerDao created per instance. Every member forwards
 * unchanged: listing, search items, lookups by id, DL reference or code, and the GetAllModified
 * and SetAllClear pair. No validation or ordering is added here.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class OwnerBiz
    {
        private OwnerDao dao;

        public OwnerBiz()
        {
            this.dao = new OwnerDao();
        }

        public void Insert(Owner b)
        {
            this.dao.Insert(b);

        }

        public void Update(Owner b)
        {
            this.dao.Update(b);
        }

        public void Delete(Owner b)
        {
            this.dao.Delete(b);
        }

        /// <summary>
        /// Unlike BuyerBiz.GetAllBuyer, this returns the DAO list as is, without dropping
        /// non-positive Ids or sorting by name.
        /// </summary>
        public List<Owner> GetAllOwner()
        {
            return this.dao.GetAllOwner();
        }

        public List<SearchItem> GetAllSearchItem()
        {
            return this.dao.GetAllSearchItem();
        }

        public Owner GetOwnerById(int id)
        {
            return this.dao.GetOwnerById(id);
        }

        public Owner GetOwnerByDlRef(int dlRef)
        {
            return this.dao.GetOwnerByDlRef(dlRef);
        }

        public Owner GetOwnerByCode(int code)
        {
            return this.dao.GetOwnerByCode(code);
        }

        public List<Owner> GetAllModified()
        {
            return this.dao.GetAllModified();
        }

        public void SetAllClear()
        {
            this.dao.SetAllClear();
        }
    }
}
