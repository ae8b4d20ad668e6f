using System;
using System.Data;

namespace TelsaRel.Entity
{
    /// <summary>
    /// A cheque book of a bank account DL, keyed by AppCustomerCode, DBName and DLRef.
    /// </summary>
    public class ChequeBookPasNashode
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int DLRef { get;set;}


        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS ChequeBookPasNashode (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							DLRef NOT NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, DLRef)
						);                           
						";
        }

        /// <summary>
        /// A null row changes nothing. The key columns are cast directly and throw on DBNull.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                DLRef =(int)row["DLRef"];
            }
        }
    }
}
