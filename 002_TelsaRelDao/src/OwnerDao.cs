/*
 * Handles Owner rows in the same way, with every query scoped to the current customer code and
 * database. It offers lookups by Id, account reference or code, plus search items for the search
 * form. A modified-flag cycle runs through three methods: Update marks a row, GetAllModified
 * collects the marked rows, and SetAllClear resets every row of the customer and database.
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
    public class OwnerDao : BaseDao<Owner>
    {
        public OwnerDao() : base()
        {
        }


        /// <summary>
        /// Dùng ở form Search Object.
        /// </summary>
        public List<Owner> GetAllOwner()
        {
            return db.Table<Owner>().Where(t => t.AppCustomerCode == appCustomerCode &&
                t.DBName.ToLower() == dbName.ToLower()).ToList();
        }

        /// <summary>
        /// Dùng ở form Search Object.
        /// </summary>
        public List<SearchItem> GetAllSearchItem()
        {
            return GetAllOwner().Select(t => new SearchItem()
            {
                Id = t.Id,
                Name = (t.Code.ToString()).PadLeft(4) + "  " + t.Name
            }).ToList();
        }


        public Owner GetOwnerById(int id)
        {
            // Returns null when nothing matches, and throws if two rows of this customer and
            // database share the Id.
            return db.Table<Owner>()
                .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
                && t.DBName.ToLower() == dbName.ToLower() && t.Id == id);
        }

        public Owner GetOwnerByDlRef(int dlRef)
        {
            return db.Table<Owner>()
               .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
               && t.DBName.ToLower() == dbName.ToLower() && t.DLRef == dlRef);
        }


        public Owner GetOwnerByCode(int code)
        {
            return db.Table<Owner>()
               .SingleOrDefault(t => t.AppCustomerCode == appCustomerCode
               && t.DBName.ToLower() == dbName.ToLower() && t.Code == code);
        }


        public override void Update(Owner t)
        {
            // Placeholders are bound by position, so the arguments below must follow smsNumber,
            // addr, appCCode, dbName, id.
            string updSql = @"UPDATE Owner SET SMSNumber = @smsNumber , Addr = @addr ,IsModified = 1 , IsNewRecord = 0
                            WHERE AppCustomerCode = @appCCode AND DBName = @dbName AND Id = @id;";

            db.CreateCommand(updSql, t.SMSNumber, t.Addr, t.AppCustomerCode, t.DBName, t.Id).ExecuteNonQuery();
        }


        public List<Owner> GetAllModified()
        {
            // The filter runs in memory after all owners of this customer and database have been
            // loaded.
            return GetAllOwner().Where(t => t.IsModified.Value == 1).ToList();
        }

        /// <summary>
        /// Đặt vào tất cả đều là 0.
        /// </summary>
        public void SetAllClear()
        {
            // Both sides are lowered in SQL, so DBName matches regardless of case. The flags are
            // cleared on every owner of the customer, not only the modified ones.
            string updclear = @"UPDATE Owner SET IsModified = 0 , IsNewRecord = 0
                            WHERE AppCustomerCode = ? AND lower(DBName) = lower(?) ;";

            db.Execute(updclear, appCustomerCode, dbName);

        }
    }
}
