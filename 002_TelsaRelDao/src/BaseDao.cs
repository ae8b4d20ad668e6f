/*
 * Generic base for table accessors: each instance shares the connection from DataManager and
 * scopes queries by the current user's customer code and database name.
 */
using SQLite.Net;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class BaseDao<T>
    {
        protected SQLiteConnection db;
        protected int appCustomerCode = -1;
        protected string dbName = "";
        /// <summary>
        /// Both scope values are read once here, so a changed user or database needs a new
        /// instance; with no user they keep their defaults.
        /// </summary>
        public BaseDao()
        {
            this.db = DataManager.Instance.db;
            if (AppConfig.Instance.AppUser != null)
            {
                this.appCustomerCode = AppConfig.Instance.AppUser.Code;
                this.dbName = AppConfig.Instance.DBName;
            }
        }
        public virtual void Insert(T t)
        {
            db.Insert(t);
        }
        public virtual void Update(T t)
        {
            db.Update(t);
        }
        public virtual void Delete(T t)
        {
            db.Delete(t);
        }
    }
}
