/*
 * Reads gnrLookup rows for the current customer and database name; kind filtering runs in memory
 * on the scoped list, and GetAllSearchItem formats the rows of one kind as search entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class gnrLookupDao : BaseDao<gnrLookup>
    {
        public List<gnrLookup> GetAll()
        {
            return db.Table<gnrLookup>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        /// <summary>
        /// Kind uses ordinal, case-sensitive string equality, unlike the case-insensitive database
        /// name match.
        /// </summary>
        public List<gnrLookup> GetAllByKind(string kind)
        {
            return GetAll().Where(t => t.Kind == kind).ToList();
        }
        public List<SearchItem> GetAllSearchItem(string kind)
        {
            // Each entry's Name is the code padded left to width four, two spaces, then the title.
            return GetAllByKind(kind).Select(t => new SearchItem { Id = t.Id, Name = t.Code.ToString().PadLeft(4) + "  " + t.Title }).ToList();
        }
        public gnrLookup GetById(int id)
        {
            return db.Table<gnrLookup>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Id == id);
        }
        public gnrLookup GetByCode(int code)
        {
            return db.Table<gnrLookup>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Code == code);
        }
    }
}
