/*
 * Reads gnrStuff rows for the current customer and database name, as a full list, as search
 * entries, or as one row by Id or Code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class gnrStuffDao : BaseDao<gnrStuff>
    {
        public List<gnrStuff> GetAll()
        {
            return db.Table<gnrStuff>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        public List<SearchItem> GetAllSearchItem()
        {
            // Names use the same padded code-then-title layout as the other search lists.
            return GetAll().Select(t => new SearchItem { Id = t.Id, Name = t.Code.ToString().PadLeft(4) + "  " + t.Title }).ToList();
        }
        public gnrStuff GetById(int id)
        {
            return db.Table<gnrStuff>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Id == id);
        }
        /// <summary>
        /// Returns null when no row has this code in the scope; a repeated code throws.
        /// </summary>
        public gnrStuff GetByCode(int code)
        {
            return db.Table<gnrStuff>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Code == code);
        }
    }
}
