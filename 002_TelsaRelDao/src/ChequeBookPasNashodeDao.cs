/*
 * Reads ChequeBookPasNashode rows limited to the current customer code and case-insensitive
 * database name, as a list or as a single row by DLRef.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class ChequeBookPasNashodeDao : BaseDao<ChequeBookPasNashode>
    {
        public List<ChequeBookPasNashode> GetAllChequeBookPasNashode()
        {
            return db.Table<ChequeBookPasNashode>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        /// <summary>
        /// Returns null when no row has this DLRef; more than one match throws.
        /// </summary>
        public ChequeBookPasNashode GetChequeBookPasNashodeByDlRef(int dlRef)
        {
            return db.Table<ChequeBookPasNashode>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() &&
                t.DLRef == dlRef);
        }
    }
}
