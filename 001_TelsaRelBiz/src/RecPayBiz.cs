/*
 * Forwards operations on RecPay records to a RecPayDao. The full list is sorted by RPDate and then
 * by Id, and the kind overload filters that sorted list. GetAllModified and SetAllClear are the
 * pair that TransferBiz uses to export changed rows and then reset them.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class RecPayBiz
    {
        RecPayDao dao;
        public RecPayBiz()
        {
            if ((dao == null))
                dao = new RecPayDao();
        }

        public void Insert(RecPay rp)
        {
            dao.Insert(rp);
        }

        public void Update(RecPay rp)
        {
            dao.Update(rp);
        }

        public void Delete(RecPay rp)
        {
            dao.Delete(rp);
        }


        public List<RecPay> GetAllRecPay()
        {
            // Rows with the same RPDate are ordered by Id, so the order is repeatable.
            return dao.GetAllRecPay().OrderBy(b => b.RPDate).ThenBy(b => b.Id).ToList();
        }

        public List<RecPay> GetAllRecPay(int kind)
        {
            // Every row is loaded and sorted first, then filtered by Kind, so the result keeps
            // date order; for example, kind 1 returns only the Kind 1 rows, oldest first.
            return GetAllRecPay().Where(rp => rp.Kind == kind).ToList();
        }

        public RecPay GetRecPayById(int id)
        {
            return dao.GetRecPayById(id);
        }

        public List<RecPay> GetAllByDlRef(int dlRef)
        {
            return dao.GetAllByDlRef(dlRef);
        }


        public List<RecPay> GetAllModified()
        {
            return dao.GetAllModified();
        }

        public List<RecPay> GetAllNewInserted()
        {
            return dao.GetAllNewRecord();
        }

        public void SetAllClear()
        {
            dao.SetAllClear();
        }
    }
}
