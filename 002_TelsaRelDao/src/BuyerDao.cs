/*
 * Reads and updates Buyer rows for the current customer code and database, and tracks which rows
 * were edited. Update writes the SMS number and address and sets IsModified to 1, and
 * GetAllModified then returns those rows. SetAllClear resets the flags on every buyer of the
 * customer and database, so it belongs after the modified rows have been collected.
 */
using TelsaRel.Entity;
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite.Net;
using SQLite.Net.Interop;
using SQLite.Net.Attributes;

namespace TelsaRel.Dao
{
    public class BuyerDao : BaseDao<Buyer>
    {
        public BuyerDao() : base()
        {
        }

        public override void Update(Buyer t)
        {
            // CreateCommand binds the arguments by position in the order the placeholders appear,
            // so its argument list must keep this order. DBName is compared exactly here, not
            // lowercased.
            string updSql = @"UPDATE Buyer SET SMSNumber = @smsNumber , Addr = @addr ,IsModified = 1 , IsNewRecord = 0
                            WHERE AppCustomerCode = @appCCode AND DBName = @dbName AND Id = @id;";

            db.CreateCommand(updSql, t.SMSNumber,t.Addr,t.AppCustomerCode,t.DBName,t.Id).ExecuteNonQuery(); 
        }

        public string ValueObjToStr(object pValueObj)
        {
            // Strings and DateTime values are wrapped in single quotes, so "abc" gives 'abc'.
            // Other types use plain ToString, so 5 gives 5, and null gives NULL.
            string vResult = "";
            if (pValueObj != null)
            {
                if (pValueObj.GetType() == typeof(string) || pValueObj.GetType() == typeof(DateTime))
                {
                    vResult = "'" + pValueObj.ToString() + "'";
                }
                else
                {
                    vResult = pValueObj.ToString();
                }
            }
            else
            {
                vResult = "NULL";
            }
            return vResult;
        }

        /// <summary>
        /// Dùng ở form Search Object.
        /// </summary>
        public List<Buyer> GetAllBuyer()
        {
            return db.Table<Buyer>().Where(t => t.AppCustomerCode == appCustomerCode &&
                t.DBName.ToLower() == dbName.ToLower()).ToList();
        }


        /// <summary>
        /// Dùng ở form Search Object.
        /// </summary>
        public List<SearchItem> GetAllSearchItem()
        {
            // Code is right-aligned to four characters, so Code 12 with Name "Lan" gives "  12
            // Lan". PadLeft never cuts longer codes.
            return GetAllBuyer().Select(t => new SearchItem()
            {
                Id = t.Id,
                Name = (t.Code.ToString()).PadLeft(4) + "  " + t.Name
            }).ToList();
        }


        public Buyer GetBuyerById(int id)
        {
            // SingleOrDefault returns null when no row matches and throws when more than one does.
            return db.Table<Buyer>()
                .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
                && t.DBName.ToLower() == dbName.ToLower() && t.Id == id);
        }

        public Buyer GetBuyerByDlRef(int dlRef)
        {
            return db.Table<Buyer>()
               .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
               && t.DBName.ToLower() == dbName.ToLower() && t.DLRef == dlRef);
        }


        public Buyer GetBuyerByCode(int code)
        {
            return db.Table<Buyer>()
               .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
               && t.DBName.ToLower() == dbName.ToLower() && t.Code == code);
        }

        public List<Buyer> GetAllModified()
        {
            return GetAllBuyer().Where(t => t.IsModified.Value == 1).ToList();
        }

        /// <summary>
        /// Đặt vào tất cả đều là 0.
        /// </summary>
        public void SetAllClear()
        {
            string updclear = @"UPDATE Buyer SET IsModified = 0 , IsNewRecord = 0
                            WHERE AppCustomerCode = ? AND lower(DBName) = lower(?) ;";

            db.Execute(updclear, appCustomerCode, dbName);

        }


    }
}
