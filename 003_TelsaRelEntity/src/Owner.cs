/*
 * Maps a 21-column Owner row to properties and returns the scripts that create and drop the Owner
 * table. FillByDataRow looks up each column by name, so the property list, the create script and
 * the source row's columns have to agree. Only AppCustomerCode, DBName and Id are required; the
 * other eighteen are nullable in both the script and the class.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    public class Owner
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public Nullable<int> Code { get;set;}
        public string Name { get;set;}
        public Nullable<int> PersonRef { get;set;}
        public Nullable<int> DLRef { get;set;}
        /// <summary>
        /// FillByDataRow unboxes this with an exact decimal cast, so the row must hold
        /// System.Decimal here, not a double.
        /// </summary>
        public Nullable<decimal> PercentWork { get;set;}
        public Nullable<int> IsBarBarkon { get;set;}
        public Nullable<int> IsBonehdar { get;set;}
        public Nullable<int> DontAllowSaveSafi { get;set;}
        public Nullable<int> DontAllowSaveRecPay { get;set;}
        public string Ostan { get;set;}
        public string City { get;set;}
        public Nullable<int> IsNaghdi { get;set;}
        public string SMSNumber { get;set;}
        public string Addr { get;set;}
        public Nullable<int> IsActive { get;set;}
        /// <summary>
        /// Read by unboxing, so the source column must hold DateTime values rather than date
        /// strings.
        /// </summary>
        public Nullable<DateTime> ModifiedDate { get;set;}
        public Nullable<int> IsModified { get;set;}
        public Nullable<int> IsNewRecord { get;set;}


        /// <summary>
        /// Every column is untyped, and all but the key columns accept NULL. The key
        /// (AppCustomerCode, DBName, Id) keeps one row per Id within a customer code and database
        /// name, and IF NOT EXISTS leaves an existing table as it is.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS Owner (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							Code NULL ,  
							Name NULL ,  
							PersonRef NULL ,  
							DLRef NULL ,  
							PercentWork NULL ,  
							IsBarBarkon NULL ,  
							IsBonehdar NULL ,  
							DontAllowSaveSafi NULL ,  
							DontAllowSaveRecPay NULL ,  
							Ostan NULL ,  
							City NULL ,  
							IsNaghdi NULL ,  
							SMSNumber NULL ,  
							Addr NULL ,  
							IsActive NULL ,  
							ModifiedDate NULL ,  
							IsModified NULL ,  
							IsNewRecord NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Id)
						);                           
						";
        }
        /// <summary>
        /// There is no IF EXISTS clause, so this errors when Owner is not present.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE Owner;";
        }

        /// <summary>
        /// Returns silently on a null row. A missing column name raises ArgumentException from the
        /// DataRow indexer. A nullable column holding DBNull leaves the property unchanged instead
        /// of setting it to null.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                // Key values are unboxed without a DBNull test, so a NULL, or a value of another
                // numeric type such as Int64, throws InvalidCastException.
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                if (row["Code"] != DBNull.Value)
                {
                    Code =(Nullable<int>)row["Code"];
                }

                if (row["Name"] != DBNull.Value)
                {
                    Name =(string)row["Name"];
                }

                if (row["PersonRef"] != DBNull.Value)
                {
                    PersonRef =(Nullable<int>)row["PersonRef"];
                }

                if (row["DLRef"] != DBNull.Value)
                {
                    DLRef =(Nullable<int>)row["DLRef"];
                }

                if (row["PercentWork"] != DBNull.Value)
                {
                    PercentWork =(Nullable<decimal>)row["PercentWork"];
                }

                if (row["IsBarBarkon"] != DBNull.Value)
                {
                    IsBarBarkon =(Nullable<int>)row["IsBarBarkon"];
                }

                if (row["IsBonehdar"] != DBNull.Value)
                {
                    IsBonehdar =(Nullable<int>)row["IsBonehdar"];
                }

                if (row["DontAllowSaveSafi"] != DBNull.Value)
                {
                    DontAllowSaveSafi =(Nullable<int>)row["DontAllowSaveSafi"];
                }

                if (row["DontAllowSaveRecPay"] != DBNull.Value)
                {
                    DontAllowSaveRecPay =(Nullable<int>)row["DontAllowSaveRecPay"];
                }

                if (row["Ostan"] != DBNull.Value)
                {
                    Ostan =(string)row["Ostan"];
                }

                if (row["City"] != DBNull.Value)
                {
                    City =(string)row["City"];
                }

                if (row["IsNaghdi"] != DBNull.Value)
                {
                    IsNaghdi =(Nullable<int>)row["IsNaghdi"];
                }

                if (row["SMSNumber"] != DBNull.Value)
                {
                    SMSNumber =(string)row["SMSNumber"];
                }

                if (row["Addr"] != DBNull.Value)
                {
                    Addr =(string)row["Addr"];
                }

                if (row["IsActive"] != DBNull.Value)
                {
                    IsActive =(Nullable<int>)row["IsActive"];
                }

                if (row["ModifiedDate"] != DBNull.Value)
                {
                    // Same unboxing rule as the key columns: the value must already be a DateTime.
                    ModifiedDate =(Nullable<DateTime>)row["ModifiedDate"];
                }

                if (row["IsModified"] != DBNull.Value)
                {
                    IsModified =(Nullable<int>)row["IsModified"];
                }

                if (row["IsNewRecord"] != DBNull.Value)
                {
                    IsNewRecord =(Nullable<int>)row["IsNewRecord"];
                }
            }
        }
    }
}
