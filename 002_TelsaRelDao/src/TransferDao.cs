/*
 * Holds the shared connection and the current customer code and database name, captured at
 * construction as in BaseDao, but with no entity type or insert, update or delete methods.
 */
using SQLite.Net;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class TransferDao
    {
        protected SQLiteConnection db;
        protected int appCustomerCode = -1;
        protected string dbName = "";
        public TransferDao()
        {
            this.db = DataManager.Instance.db;
            if (AppConfig.Instance.AppUser != null)
            {
                this.appCustomerCode = AppConfig.Instance.AppUser.Code;
                this.dbName = AppConfig.Instance.DBName;
            }
        }
    }
}
