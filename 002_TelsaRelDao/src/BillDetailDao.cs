/*
 * Reads BillDetail rows for the current customer code and database name, both inherited from the
 * base DAO. Rows can be filtered by account reference, sheet, sheet kind or voucher date range.
 * Each query matches DBName case-insensitively, and only the DlRef query sets a row order.
 */
using SQLite.Net;
using SQLite.Net.Attributes;
using SQLite.Net.Interop;
using TelsaRel.Entity;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TelsaRel.Dao
{
    public class BillDetailDao : BaseDao<BillDetail>
    {

        public BillDetailDao() : base()
        {
        }

        public List<BillDetail> GetAllBillDetail()
        {
            return db.Table<BillDetail>().Where(t => t.AppCustomerCode == appCustomerCode &&
                t.DBName.ToLower() == dbName.ToLower()).ToList();
        }

        public List<BillDetail> GetBillDetailByDlRef(int dlRef)
        {
            // Rows are sorted by VchDate, showOrder, the first seven characters of Description,
            // RowNo and then CreationDate. dbName is lowered here so that it matches
            // LOWER(DBName).
            return db.Query<BillDetail>(@"select * from BillDetail
                            where AppCustomerCode = ? and LOWER(DBName) = ? and DLRef = ?
                            order by VchDate, showOrder, substr(Description, 1, 7), RowNo, CreationDate
                            ", appCustomerCode, dbName.ToLower(),dlRef);
        }

        // Get all bill detail records by sheetRef
        public List<BillDetail> GetAllBillDetailBySheetRef(int sheetRef)
        {
            return db.Table<BillDetail>().Where(t => t.AppCustomerCode == appCustomerCode &&
                t.DBName.ToLower() == dbName.ToLower() && t.SheetRef == sheetRef).ToList();
        }

        public List<BillDetail> GetAllBillDetailBySheetKindRef(int sheetKindRef)
        {
            return db.Table<BillDetail>().Where(t => t.AppCustomerCode == appCustomerCode &&
                t.DBName.ToLower() == dbName.ToLower() && t.SheetKindRef == sheetKindRef).ToList();
        }

        public List<BillDetail> GetAllBillDetailByDate(string fromDate, string toDate)
        {
            // Both date bounds are inclusive. With no ORDER BY, the rows come back in whatever
            // order SQLite returns them.
            return db.Query<BillDetail>(@"select * from BillDetail
                            where AppCustomerCode = ? and LOWER(DBName) = ? and VchDate >= ? and VchDate <= ?
                            ", appCustomerCode, dbName.ToLower(), fromDate, toDate);
        }

    }
}
