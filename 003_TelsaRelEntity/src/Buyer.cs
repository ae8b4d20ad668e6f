/*
 * Holds one buyer row with its contact fields and builds the SQL that creates or drops the Buyer
 * table. FillByDataRow turns a row read back from that table into this object, so it needs columns
 * with the names the create statement declares.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    /// <summary>
    /// A buyer record, keyed by AppCustomerCode, DBName and Id, like Owner.
    /// </summary>
    public class Buyer
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public Nullable<int> Code { get;set;}
        public string Name { get;set;}
        public Nullable<int> PersonRef { get;set;}
        public Nullable<int> DLRef { get;set;}
        public string SMSNumber { get;set;}
        public string Addr { get;set;}
        public Nullable<int> IsModified { get;set;}
        public Nullable<int> IsNewRecord { get;set;}


        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS Buyer (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							Code NULL ,  
							Name NULL ,  
							PersonRef NULL ,  
							DLRef NULL ,  
							SMSNumber NULL ,  
							Addr NULL ,  
							IsModified NULL ,  
							IsNewRecord NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Id)
						);                           
						";
        }
        /// <summary>
        /// The create statement carries IF NOT EXISTS, but this one has no IF EXISTS, so it expects
        /// the table to be present.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE Buyer;";
        }

        /// <summary>
        /// A null row changes nothing. Fields whose column is DBNull keep their current values.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                // The three key columns are cast with no DBNull check, so a row whose key is
                // DBNull, or holds another type such as long, throws InvalidCastException.
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                // Each optional column is copied only when it is not DBNull; otherwise the
                // property keeps whatever it held, so refilling a used object can leave values
                // from the earlier row.
                if (row["Code"] != DBNull.Value)
                {
                    // Unboxing to Nullable<int> works only when the column holds an int.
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

                if (row["SMSNumber"] != DBNull.Value)
                {
                    SMSNumber =(string)row["SMSNumber"];
                }

                if (row["Addr"] != DBNull.Value)
                {
                    Addr =(string)row["Addr"];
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
