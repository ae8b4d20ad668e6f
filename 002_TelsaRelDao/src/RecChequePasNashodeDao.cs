/*
 * Lists RecChequePasNashode rows for the current customer and database name, sorted by ChequeDate
 * and then by Code within the same date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class RecChequePasNashodeDao : BaseDao<RecChequePasNashode>
    {
        public List<RecChequePasNashode> GetAll()
        {
            return db.Table<RecChequePasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).OrderBy(c => c.ChequeDate).ThenBy(c => c.Code).ToList();
        }
    }
}
