/*
 * Represents a GnrStuff table row and supplies its create and drop scripts. FillByDataRow fills
 * the properties from a DataRow by column name. The layout matches gnrLookup except that there is
 * no Kind column.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    public class gnrStuff
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public Nullable<int> Code { get;set;}
        public string Title { get;set;}
        public Nullable<int> IsActive { get;set;}
        public Nullable<DateTime> ModifiedDate { get;set;}
        public Nullable<int> IsModified { get;set;}
        public Nullable<int> IsNewRecord { get;set;}


        /// <summary>
        /// The table name is written GnrStuff while the class is gnrStuff. Columns are untyped and
        /// keyed on (AppCustomerCode, DBName, Id).
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS GnrStuff (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							Code NULL ,  
							Title NULL ,  
							IsActive NULL ,  
							ModifiedDate NULL ,  
							IsModified NULL ,  
							IsNewRecord NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Id)
						);                           
						";
        }
        /// <summary>
        /// Fails if GnrStuff does not exist, since there is no IF EXISTS.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE GnrStuff;";
        }

        /// <summary>
        /// Does nothing for a null row. Each nullable column is assigned only when it is not
        /// DBNull, so previous values survive a DBNull.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                // These three columns are read without a DBNull check, matching their NOT NULL
                // declarations. A null or non-Int32 value throws here.
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                if (row["Code"] != DBNull.Value)
                {
                    Code =(Nullable<int>)row["Code"];
                }

                if (row["Title"] != DBNull.Value)
                {
                    Title =(string)row["Title"];
                }

                if (row["IsActive"] != DBNull.Value)
                {
                    IsActive =(Nullable<int>)row["IsActive"];
                }

                if (row["ModifiedDate"] != DBNull.Value)
                {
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
