/*
 * Holds a PersonPic row (a PersonRef, a byte array Pic and two nullable ints) plus its create and
 * drop scripts. FillByDataRow copies the row into the properties by column name.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    public class PersonPic
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public Nullable<int> PersonRef { get;set;}
        public byte[] Pic { get;set;}
        public Nullable<int> IsModified { get;set;}
        public Nullable<int> IsNewRecord { get;set;}


        /// <summary>
        /// Pic is an untyped nullable column. The key is (AppCustomerCode, DBName, Id), and IF NOT
        /// EXISTS keeps an existing table.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS PersonPic (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							PersonRef NULL ,  
							Pic NULL ,  
							IsModified NULL ,  
							IsNewRecord NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Id)
						);                           
						";
        }
        /// <summary>
        /// Errors if the table is absent, as no IF EXISTS is given.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE PersonPic;";
        }

        /// <summary>
        /// Null rows are ignored, and DBNull columns leave their property unchanged.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                if (row["PersonRef"] != DBNull.Value)
                {
                    PersonRef =(Nullable<int>)row["PersonRef"];
                }

                if (row["Pic"] != DBNull.Value)
                {
                    // The cast requires the column to hold a byte array; any other type throws
                    // InvalidCastException.
                    Pic =(byte[])row["Pic"];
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
