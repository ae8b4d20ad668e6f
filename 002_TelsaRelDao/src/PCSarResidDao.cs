/*
 * Builds PCSarResid summaries from PayChequePasNashode rows, one per cheque date with the summed
 * price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class PCSarResidDao : BaseDao<PCSarResid>
    {
        public List<PCSarResid> GetAll()
        {
            // Example: rows dated A with prices 100 and 50 plus one dated B with 30 give A with
            // 150 and B with 30, ordered by ChequeDate.
            return db.Table<PayChequePasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower())
                .GroupBy(g => g.ChequeDate)
                .Select(n => new PCSarResid
                 {
                     ChequeDate = n.Key,
                     SumPrice = n.Sum(p => p.Price)
                 }).OrderBy(o => o.ChequeDate).ToList();
        }
    }
}
