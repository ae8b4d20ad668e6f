/*
 * Reads BuySM rows for the current scope and tracks change flags: modified and new rows are
 * filtered in memory from the scoped list, and SetAllClear resets both flags for the whole scope
 * in one SQL update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class BuySMDao : BaseDao<BuySM>
    {
        public List<BuySM> GetAll()
        {
            return db.Table<BuySM>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        public BuySM GetById(int id)
        {
            return db.Table<BuySM>().SingleOrDefault(t => t.Id == id);
        }
        public List<BuySM> GetAllByDlRef(int dlRef)
        {
            return GetAll().Where(t => t.DLRef == dlRef).ToList();
        }
        public List<BuySM> GetAllModified()
        {
            return GetAll().Where(t => t.IsModified.Value == 1).ToList();
        }
        public List<BuySM> GetAllNewRecord()
        {
            return GetAll().Where(t => t.IsNewRecord.Value == 1).ToList();
        }
        /// <summary>
        /// Parameters bind in order, the customer code to the first ? and the database name to the
        /// second.
        /// </summary>
        public void SetAllClear()
        {
            string sql = @"UPDATE BuySM SET IsModified = 0 , IsNewRecord = 0
                            WHERE AppCustomerCode = ? AND lower(DBName) = lower(?) ;";
            db.Execute(sql, this.appCustomerCode, this.dbName);
        }
    }
}
