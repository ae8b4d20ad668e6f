/*
 * Forwards insert, update, delete and lookup calls for ChequeBookPasNashode records to a
 * ChequeBookPasNashodeDao that each instance creates. No checks or transformations are added on
 * the way.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class ChequeBookPasNashodeBiz
    {
        private ChequeBookPasNashodeDao dao;

        public ChequeBookPasNashodeBiz()
        {
            this.dao = new ChequeBookPasNashodeDao();
        }

        public void Insert(ChequeBookPasNashode b)
        {
            this.dao.Insert(b);

        }

        public void Update(ChequeBookPasNashode b)
        {
            this.dao.Update(b);
        }

        public void Delete(ChequeBookPasNashode b)
        {
            this.dao.Delete(b);
        }

        public List<ChequeBookPasNashode> GetAllChequeBookPasNashode()
        {
            return this.dao.GetAllChequeBookPasNashode();
        }

        /// <summary>
        /// Returns a single object for a DL reference; the result for zero or several matches is
        /// set by the DAO.
        /// </summary>
        public ChequeBookPasNashode GetChequeBookPasNashodeByDlRef(int dlRef)
        {
            return this.dao.GetChequeBookPasNashodeByDlRef(dlRef);
        }

    }
}
