/*
 * Holds one gnrLookup record and supplies the SQL to create and drop its table. GetCreateSQL and
 * GetDropSQL only return script text. FillByDataRow copies a DataRow into the properties by column
 * name, so property names, script columns and the row's column names must match.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    public class gnrLookup
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public string Kind { get;set;}
        public Nullable<int> Code { get;set;}
        public string Title { get;set;}
        public Nullable<int> IsActive { get;set;}
        public Nullable<DateTime> ModifiedDate { get;set;}
        public Nullable<int> IsModified { get;set;}
        public Nullable<int> IsNewRecord { get;set;}


        /// <summary>
        /// Columns carry no declared type, only nullability. The three-part key lets one Id repeat
        /// across different AppCustomerCode and DBName pairs, and IF NOT EXISTS makes repeat calls
        /// harmless.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS gnrLookup (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							Kind NULL ,  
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
        /// There is no IF EXISTS guard, so running this on an absent table fails.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE gnrLookup;";
        }

        /// <summary>
        /// A null row changes nothing. A nullable column holding DBNull is skipped, so a reused
        /// instance keeps its earlier value there.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                // Unboxing needs an exact Int32, so DBNull or a boxed long throws
                // InvalidCastException.
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                if (row["Kind"] != DBNull.Value)
                {
                    Kind =(string)row["Kind"];
                }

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
