/*
 * Holds one DL's balance row and builds the SQL that creates the Bill table only when it is
 * absent, so one company code and database keep at most one row per DL.
 */
using System;

namespace TelsaRel.Entity
{
    /// <summary>
    /// The balance of one DL, keyed by AppCustomerCode, DBName and DlRef.
    /// </summary>
    public class Bill
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int DlRef { get;set;}
        public Nullable<int> DLGroupRef { get;set;}
        public Nullable<int> RealCode { get;set;}
        public string Title { get;set;}
        public string sumRemainDesc { get;set;}


        /// <summary>
        /// The columns are declared without types, and only the three key columns reject nulls;
        /// running the statement again leaves an existing table and its rows untouched.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS Bill (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							DlRef NOT NULL ,  
							DLGroupRef NULL ,  
							RealCode NULL ,  
							Title NULL ,  
							sumRemainDesc NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, DlRef)
						);                           
						";
        }
    }
}
