/*
 * Reads PayChequePasNashode rows for the current customer and database name, either all of them or
 * narrowed by bank account or by cheque date, with the narrowed lists sorted by ChequeDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class PayChequePasNashodeDao : BaseDao<PayChequePasNashode>
    {
        public List<PayChequePasNashode> GetAll()
        {
            return db.Table<PayChequePasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        /// <summary>
        /// dlRef is compared with BankAccountDlRef, not with a DLRef column.
        /// </summary>
        public List<PayChequePasNashode> GetAllByDlRef(int dlRef)
        {
            return db.Table<PayChequePasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()
                && t.BankAccountDlRef == dlRef).OrderBy(c => c.ChequeDate).ToList();
        }
        /// <summary>
        /// The date matches as an exact string, so its format must equal the stored one.
        /// </summary>
        public List<PayChequePasNashode> GetAllByChequeDate(string chequeDate)
        {
            return db.Table<PayChequePasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()
                && t.ChequeDate == chequeDate).OrderBy(c => c.ChequeDate).ToList();
        }
    }
}
