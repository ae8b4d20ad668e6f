/*
 * Gives read-only access to Store records through a StoreDao, with no insert, update or delete
 * here. GetAll is the only method that adds work, by sorting by Code. All the lookups return
 * whatever the DAO returns.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class StoreBiz
    {
        StoreDao dao;
        public StoreBiz()
        {
            if ((dao == null))
                dao = new StoreDao();

        }

        public List<Store> GetAll()
        {
            // The whole table is loaded and then sorted in memory.
            return dao.GetAll().OrderBy(b => b.Code).ToList();
        }

        public List<SearchItem> GetAllSearchItem()
        {
            return dao.GetAllSearchItem();
        }
        
        public Store GetById(int id)
        {
            return dao.GetById(id);
        }
        
        public Store GetByDlRef(int dlRef)
        {
            return dao.GetByDlRef(dlRef);
        }

        public Store GetByCode(int code)
        {
            return dao.GetByCode(code);
        }
    }
}
