/*
 * Reads Bill rows for the current customer and database name, comparing names case-insensitively,
 * either as a full list, as one row by a key, or as a title-sorted list within a group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelsaRel.Entity;

namespace TelsaRel.Dao
{
    public class BillDao : BaseDao<Bill>
    {
        public List<Bill> GetAllBill()
        {
            return db.Table<Bill>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower()).ToList();
        }
        public Bill GetBillByDlRef(int dlRef)
        {
            // SingleOrDefault returns null when no row matches and throws when more than one does,
            // so DlRef is expected to be unique within the scope.
            return db.Table<Bill>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.DlRef == dlRef);
        }
        public List<Bill> GetAllBillByDlGroupRef(int dlGroupRef, bool withTasvieh)
        {
            // When withTasvieh is false, rows whose sumRemainDesc contains the literal text are
            // left out; both branches sort by Title.
            if (withTasvieh)
                return db.Table<Bill>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() &&
                    t.DLGroupRef == dlGroupRef).OrderBy(b => b.Title).ToList();
            else
                return db.Table<Bill>().Where(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() &&
                    t.DLGroupRef == dlGroupRef && !t.sumRemainDesc.Contains("تسو")).OrderBy(b => b.Title).ToList();
        }
        public Bill GetBillByRealCode(int realCode)
        {
            return db.Table<Bill>().SingleOrDefault(t => t.AppCustomerCode == this.appCustomerCode && t.DBName.ToLower() == this.dbName.ToLower() && t.RealCode == realCode);
        }
    }
}
