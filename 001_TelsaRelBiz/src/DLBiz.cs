/*
 * Forwards inserts, updates, deletes and lookups of DL records to a DLDao. GetAllDL is the only
 * method that filters and sorts. GetAllModified and SetAllClear expose the DAO's modified-row
 * query and its reset.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class DLBiz
    {
        DLDao dao;
        public DLBiz()
        {
            if ((dao == null))
                dao = new DLDao();
        }

        public void Insert(DL b)
        {
            dao.Insert(b);
        }

        public void Update(DL b)
        {
            dao.Update(b);
        }

        public void Delete(DL b)
        {
            dao.Delete(b);
        }

        public List<DL> GetAllDL()
        {
            // Rows with an Id of 0 or below are dropped before sorting by Title; for example, Ids
            // -1, 0 and 5 leave only 5.
            return dao.GetAllDL().Where(b => b.Id > 0).OrderBy(b => b.Title).ToList();
        }

        public DL GetDLById(int id)
        {
            return dao.GetDLById(id);
        }
        
        public List<DL> GetAllModified()
        {
            return dao.GetAllModified();
        }
        
        public void SetAllClear()
        {
            dao.SetAllClear();
        }
    }
}
