/*
 * Reads DL rows for the current customer and database name and manages their change flags:
 * GetAllModified filters the scoped list in memory, and SetAllClear resets IsModified and
 * IsNewRecord for the whole scope in one update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class DLDao : BaseDao<DL>
    {
        public List<DL> GetAllDL()
        {
            return db.Table<DL>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        public DL GetDLById(int id)
        {
            return db.Table<DL>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Id == id);
        }
        public List<DL> GetAllModified()
        {
            return GetAllDL().Where(t => t.IsModified.Value == 1).ToList();
        }
        /// <summary>
        /// Clears flags on every DL row in the scope, not only those returned by GetAllModified.
        /// </summary>
        public void SetAllClear()
        {
            string sql = @"UPDATE DL SET IsModified = 0 , IsNewRecord = 0
                            WHERE AppCustomerCode = ? AND lower(DBName) = lower(?) ;";
            db.Execute(sql, this.appCustomerCode, this.dbName);
        }
    }
}
