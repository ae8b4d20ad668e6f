/*
 * Owns the app's single local SQLite connection and the tables behind it. The first read of
 * Instance opens the database file and runs each entity's create statement. DeleteAll later
 * removes one customer's rows for the selected database, then runs the create statements again.
 * The connection is a public field, so other code queries through this same object.
 */
using System;
using SQLite.Net;
using SQLite.Net.Platform.XamarinAndroid;
using System.IO;

namespace TelsaRel.Entity
{
    /// <summary>
    /// Handles all local data.  Wraps a SQLite connection.
    /// </summary>
    public class DataManager
    {
        /// <summary>
        /// Opened once in the constructor and shared by every caller of Instance.
        /// </summary>
        public SQLiteConnection db;

        private static DataManager _instance;
        public static DataManager Instance
        {
            get
            {
                // Building the instance opens the file and runs all create statements, so the
                // first access does disk work.
                if (_instance == null)
                {
                    _instance = new DataManager();
                }

                return _instance;
            }
        }


        /// <summary>
        /// Holds only the file name; NewDB joins it to the folder from Common.GetAppDBPath.
        /// </summary>
        string _dbname = "TelsaRelDB.db3"; 

        private DataManager()
        {
            Common.Log("DataManager Start ...");
            db = NewDB();
            CreateTables();
            Common.Log("DataManager Created .");
        }

        public SQLiteConnection NewDB()
        {
            Common.Log("NewDB() Start ...");
            var sqliteFilename = Path.Combine(Common.GetAppDBPath(), _dbname);
            
            Common.Log("NewDB() Path = " + sqliteFilename);

            Common.Log("NewDB() Version >= 26");

            // The connection is returned without being stored here, so the constructor assigns it
            // to db before CreateTables uses it.
            var local_db = new SQLiteConnection(new SQLitePlatformAndroidN(), sqliteFilename);
            Common.Log("NewDB() SQLiteConnection Created.");

            return local_db;
        }

        private void CreateTables()
        {
            // Each statement comes from the entity's own GetCreateSQL, so each table's columns are
            // defined in the entity classes.
            db.Execute(Bill.GetCreateSQL());

            db.Execute(BillDetail.GetCreateSQL());
            db.Execute(Buyer.GetCreateSQL());
            db.Execute(ChequeBookPasNashode.GetCreateSQL());
            db.Execute(PayChequePasNashode.GetCreateSQL());
            db.Execute(RecChequePasNashode.GetCreateSQL());

            db.Execute(Config.GetCreateSQL());
            db.Execute(DL.GetCreateSQL());
            db.Execute(gnrLookup.GetCreateSQL());
            db.Execute(gnrStuff.GetCreateSQL());
            db.Execute(Owner.GetCreateSQL());

            db.Execute(PersonPic.GetCreateSQL());

            db.Execute(RecPay.GetCreateSQL());

            db.Execute(Store.GetCreateSQL());

            db.Execute(BuySM.GetCreateSQL());
        }

        private void DropTables()
        {
            // Drops through the ORM's generic DropTable, which works from the mapped type rather
            // than the entity's own SQL. DropTable_Buyer does the opposite.
            db.DropTable<Bill>();
            db.DropTable<BillDetail>();
            db.DropTable<Buyer>();
            db.DropTable<ChequeBookPasNashode>();
            db.DropTable<PayChequePasNashode>();
            db.DropTable<RecChequePasNashode>();
            db.DropTable<Config>();
            db.DropTable<DL>();
            db.DropTable<gnrLookup>();
            db.DropTable<gnrStuff>();
            db.DropTable<Owner>();
            db.DropTable<PersonPic>();
            db.DropTable<RecPay>();
            db.DropTable<Store>();
            db.DropTable<BuySM>();
        }

        private void DropTable_Buyer()
        {
            // Uses Buyer's own drop statement instead of the generic DropTable.
            var sql = Buyer.GetDropSQL();

            db.Execute(sql);
        }

        private void CreateTable_Buyer()
        {
            var sql = Buyer.GetCreateSQL();
            db.Execute(sql);
        }

        public async System.Threading.Tasks.Task DeleteAll()
        {
            // Waits one second before it reads settings or touches the database.
            await System.Threading.Tasks.Task.Delay(1000);
            // Read outside the try block, so a null AppUser throws before any transaction starts
            // and nothing is rolled back.
            var appCustomerCode = AppConfig.Instance.AppUser.Code;
            var dbName = AppConfig.Instance.DBName;

            try
            {
                db.BeginTransaction();

                // Each delete keeps rows that belong to other customers or other databases. The
                // name test upper-cases both sides, so a selected "main" also removes rows stored
                // as "MAIN".
                db.Table<Bill>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<BillDetail>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<Buyer>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<ChequeBookPasNashode>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<PayChequePasNashode>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<RecChequePasNashode>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<Config>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<DL>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<gnrLookup>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<gnrStuff>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<Owner>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<PersonPic>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<RecPay>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<Store>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());
                db.Table<BuySM>().Delete(t => t.AppCustomerCode == appCustomerCode && t.DBName.ToUpper() == dbName.ToUpper());

                // All fifteen deletes commit together. Any failure rolls back every one and the
                // exception is passed on to the caller.
                db.Commit();
            }
            catch (Exception)
            {
                db.Rollback();
                // The bare throw passes on the original exception with its stack trace, after the
                // rollback has undone the partial deletes.
                throw;
            }

            // Runs once the deletes have committed.
            CreateTables();
        }
    }
}
