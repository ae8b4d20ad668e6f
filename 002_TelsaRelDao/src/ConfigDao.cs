/*
 * Reads per-scope Config name/value rows for the current customer and database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class ConfigDao : BaseDao<Config>
    {
        public List<Config> GetAll()
        {
            return db.Table<Config>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        /// <summary>
        /// The name matches case-insensitively; a missing entry returns an empty string rather than
        /// null, and two rows with the same name in one scope throw.
        /// </summary>
        public string GetConfigValue(string name)
        {
            var item = db.Table<Config>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.Name.ToLower()== name.ToLower());
            if (item != null)
                return item.Value;
            return "";
        }
    }
}
