/*
 * Forwards operations on gnrLookup records to a gnrLookupDao. GetAll is the only method that
 * sorts, by Code. GetAllByKind and GetAllSearchItem pass the kind string to the DAO and return
 * rows in whatever order the DAO gives them.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class gnrLookupBiz
    {
        gnrLookupDao dao;
        public gnrLookupBiz()
        {
            if ((dao == null))
                dao = new gnrLookupDao();

        }

        public void Insert(gnrLookup s)
        {
            dao.Insert(s);
        }

        public void Update(gnrLookup s)
        {
            dao.Update(s);
        }

        public void Delete(gnrLookup s)
        {
            dao.Delete(s);
        }

        public List<gnrLookup> GetAll()
        {
            // The whole table is loaded and then sorted by Code in memory, whatever its kind.
            return dao.GetAll().OrderBy(b => b.Code).ToList();
        }

        public List<gnrLookup> GetAllByKind(string kind)
        {
            // The kind string is passed through unchanged, so how it is matched is up to the DAO.
            return dao.GetAllByKind(kind);
        }
        
        public List<SearchItem> GetAllSearchItem(string kind)
        {
            return dao.GetAllSearchItem(kind);
        }

        public gnrLookup GetById(int id)
        {
            return dao.GetById(id);
        }

        public gnrLookup GetByCode(int code)
        {
            return dao.GetByCode(code);
        }
    }
}
