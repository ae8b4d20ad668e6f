/*
 * Reads RecPay rows for the current scope; per-DL, modified and new subsets are filtered in memory
 * from the full scoped list, and SetAllClear resets both change flags for the scope in one SQL
 * update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class RecPayDao : BaseDao<RecPay>
    {
        public List<RecPay> GetAllRecPay()
        {
            return db.Table<RecPay>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        public RecPay GetRecPayById(int id)
        {
            return db.Table<RecPay>().SingleOrDefault(t => t.Id == id);
        }
        /// <summary>
        /// Each call loads the whole scoped list before filtering by DLRef, so cost grows with all
        /// RecPay rows in the scope.
        /// </summary>
        public List<RecPay> GetAllByDlRef(int dlRef)
        {
            return GetAllRecPay().Where(t => t.DLRef == dlRef).ToList();
        }
        public List<RecPay> GetAllModified()
        {
            return GetAllRecPay().Where(t => t.IsModified.Value == 1).ToList();
        }
        public List<RecPay> GetAllNewRecord()
        {
            return GetAllRecPay().Where(t => t.IsNewRecord.Value == 1).ToList();
        }
        public void SetAllClear()
        {
            string sql = @"UPDATE RecPay SET IsModified = 0 , IsNewRecord = 0
                            WHERE AppCustomerCode = ? AND lower(DBName) = lower(?) ;";
            db.Execute(sql, this.appCustomerCode, this.dbName);
        }
    }
}
