/*
 * Forwards every operation on BuySM records to a BuySMDao created in the constructor, so the class
 * holds no state of its own. Only GetAll adds work, by sorting the rows. GetAllModified and
 * SetAllClear are the pair TransferBiz uses to export changed rows and then reset them.
 */
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Dao;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class BuySMBiz
    {
        BuySMDao dao;
        public BuySMBiz()
        {
            if ((dao == null))
                dao = new BuySMDao();
        }

        public void Insert(BuySM rp)
        {
            dao.Insert(rp);
        }

        public void Update(BuySM rp)
        {
            dao.Update(rp);
        }

        public void Delete(BuySM rp)
        {
            dao.Delete(rp);
        }


        public List<BuySM> GetAll()
        {
            // Sorting by Date and then by Id gives a fixed order within a day, e.g. two rows on
            // the same date with Id 7 and Id 3 come out as 3 then 7.
            return dao.GetAll().OrderBy(b => b.Date).ThenBy(b => b.Id).ToList();
        }
        
        /// <summary>
        /// گرفتن یک شماره مبیع خاص
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BuySM GetById(int id)
        {
            return dao.GetById(id);
        }

        public List<BuySM> GetAllByDlRef(int dlRef)
        {
            return dao.GetAllByDlRef(dlRef);
        }
        
        public List<BuySM> GetAllModified()
        {
            return dao.GetAllModified();
        }

        public List<BuySM> GetAllNewInserted()
        {
            // The public name differs from the DAO method it forwards to, GetAllNewRecord.
            return dao.GetAllNewRecord();
        }

        public void SetAllClear()
        {
            dao.SetAllClear();
        }
    }
}
