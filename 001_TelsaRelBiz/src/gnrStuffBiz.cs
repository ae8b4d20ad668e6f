/*
 * Forwards operations on gnrStuff records to a gnrStuffDao, holding no other state. GetAll is the
 * only method that sorts, by Code. Search items and single lookups come straight from the DAO.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class gnrStuffBiz
    {
        gnrStuffDao dao;
        public gnrStuffBiz()
        {
            if ((dao == null))
                dao = new gnrStuffDao();

        }

        public void Insert(gnrStuff s)
        {
            dao.Insert(s);
        }

        public void Update(gnrStuff s)
        {
            dao.Update(s);
        }

        public void Delete(gnrStuff s)
        {
            dao.Delete(s);
        }

        public List<gnrStuff> GetAll()
        {
            // The whole table is loaded and then sorted by Code in memory.
            return dao.GetAll().OrderBy(b => b.Code).ToList();
        }
        
        public List<SearchItem> GetAllSearchItem()
        {
            // Unlike GetAll, these items come back in the DAO's order.
            return dao.GetAllSearchItem();
        }

        public gnrStuff GetById(int id)
        {
            return dao.GetById(id);
        }

        public gnrStuff GetByCode(int code)
        {
            return dao.GetByCode(code);
        }
    }
}
