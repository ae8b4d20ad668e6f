/*
 * Carries one statement line of a DL, with voucher and sheet references, a text date, debit,
 * credit and remain, and builds the SQL that creates the BillDetail table only when it is absent.
 * Its first three key columns match the key of the Bill row for the same DL, and VoucherDetailRef
 * tells that DL's lines apart.
 */
using System;

namespace TelsaRel.Entity
{
    /// <summary>
    /// One line of a DL's account statement, keyed by AppCustomerCode, DBName, DLRef and
    /// VoucherDetailRef.
    /// </summary>
    public class BillDetail
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int DLRef { get;set;}
        public int VoucherDetailRef { get;set;}
        public Nullable<int> SheetRef { get;set;}
        public Nullable<int> SheetKindRef { get;set;}
        public Nullable<int> RowNo { get;set;}
        public Nullable<int> showOrder { get;set;}
        public string VchDate { get;set;}
        public string Description { get;set;}
        public string SmallDesc { get;set;}
        public Nullable<decimal> Debit { get;set;}
        public Nullable<decimal> Credit { get;set;}
        public Nullable<decimal> Remain { get;set;}
        public string RemainDesc { get;set;}
        public Nullable<DateTime> CreationDate { get;set;}


        /// <summary>
        /// Only the four key columns are NOT NULL, matching the four non-nullable key properties;
        /// every other column, the amounts and CreationDate included, accepts null, as the nullable
        /// properties do.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS BillDetail (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							DLRef NOT NULL ,  
							VoucherDetailRef NOT NULL ,  
							SheetRef NULL ,  
							SheetKindRef NULL ,  
							RowNo NULL ,  
							showOrder NULL ,  
							VchDate NULL ,  
							Description NULL ,  
							SmallDesc NULL ,  
							Debit NULL ,  
							Credit NULL ,  
							Remain NULL ,  
							RemainDesc NULL ,  
							CreationDate NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, DLRef, VoucherDetailRef)
						);                           
						";
        }
    }
}
