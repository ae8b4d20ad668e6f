/*
 * Reads Store rows for the current customer and database name; GetAll keeps only rows with
 * IsActive equal to 1, and GetAllSearchItem turns those into search entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class StoreDao : BaseDao<Store>
    {
        public List<Store> GetAll()
        {
            return db.Table<Store>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.IsActive == 1).ToList();
        }
        public List<SearchItem> GetAllSearchItem()
        {
            // Name is the code right-aligned to four characters, two spaces, then the title, e.g.
            // code 7 and title X give "   7  X"; codes of five or more digits get no padding.
            return GetAll().Select(t => new SearchItem { Id = t.Id, Name = t.Code.ToString().PadLeft(4) + "  " + t.Title }).ToList();
        }
        /// <summary>
        /// Unlike GetAll, the single-row lookups ignore IsActive and return null when nothing
        /// matches.
        /// </summary>
        public Store GetById(int id)
        {
            return db.Table<Store>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Id == id);
        }
        public Store GetByDlRef(int dlRef)
        {
            return db.Table<Store>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.DLRef == dlRef);
        }
        public Store GetByCode(int code)
        {
            return db.Table<Store>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Code == code);
        }
    }
}
