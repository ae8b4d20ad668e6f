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
            // The second OrderBy replaces the first, so the result is ordered by Code only.
            return db.Table<RecChequePasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).OrderBy(c => c.ChequeDate).OrderBy(c => c.Code).ToList();
        }
    }
}
