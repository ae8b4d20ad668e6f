/*
 * Forwards PayChequePasNashode insert, update, delete and query calls to a PayChequePasNashodeDao
 * owned by each instance. The queries can list all records or filter them by DL reference or
 * cheque date.
 */
using System.Collections.Generic;
using TelsaRel.Dao;
using TelsaRel.Entity;
namespace TelsaRel.Biz
{
    public class PayChequePasNashodeBiz
    {
        private PayChequePasNashodeDao dao;

        public PayChequePasNashodeBiz()
        {
            this.dao = new PayChequePasNashodeDao();
        }

        public void Insert(PayChequePasNashode b)
        {
            this.dao.Insert(b);

        }

        public void Update(PayChequePasNashode b)
        {
            this.dao.Update(b);
        }

        public void Delete(PayChequePasNashode b)
        {
            this.dao.Delete(b);
        }

        public List<PayChequePasNashode> GetAll()
        {
            return this.dao.GetAll();
        }

        public List<PayChequePasNashode> GetAllByDlRef(int dlRef)
        {
            return this.dao.GetAllByDlRef(dlRef);
        }

        /// <summary>
        /// chequeDate is passed unchanged as a string, so its expected format and matching rule are
        /// set by the DAO.
        /// </summary>
        public List<PayChequePasNashode> GetAllByChequeDate(string chequeDate)
        {
            return this.dao.GetAllByChequeDate(chequeDate);
        }

    }
}
