/*
 * Maps a RecChequePasNashode row to properties: cheque references, bank and account text, date
 * strings, a price and a state. It also returns DDL to create and drop the table. It has the same
 * shape as PayChequePasNashode, but here Price is nullable and only the three key columns are
 * required. FillByDataRow matches row columns to properties by name.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    public class RecChequePasNashode
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public Nullable<int> RecPayRef { get;set;}
        public Nullable<int> RecPayCode { get;set;}
        public Nullable<int> RecPayDLRef { get;set;}
        public string RPDlTitle { get;set;}
        public Nullable<int> Code { get;set;}
        public Nullable<int> BankRef { get;set;}
        public string BankTitle { get;set;}
        public string BranchTitle { get;set;}
        public string AccountNo { get;set;}
        public Nullable<int> Number { get;set;}
        public string DarVajh { get;set;}
        /// <summary>
        /// ChequeDate and RecDate are strings. FillByDataRow casts them to string, so DateTime
        /// values in the row would throw.
        /// </summary>
        public string ChequeDate { get;set;}
        public string RecDate { get;set;}
        /// <summary>
        /// Nullable, unlike the Price of PayChequePasNashode, so a NULL price stays null after
        /// filling.
        /// </summary>
        public Nullable<decimal> Price { get;set;}
        public Nullable<int> State { get;set;}
        public string StateTitle { get;set;}
        public string StateDlTitle { get;set;}
        public string Description { get;set;}
        public string fullBankName { get;set;}


        /// <summary>
        /// Only AppCustomerCode, DBName and Id are NOT NULL, and no column has a type. The
        /// composite key allows the same Id under another customer code or database name, and IF
        /// NOT EXISTS leaves an existing table alone.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS RecChequePasNashode (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							RecPayRef NULL ,  
							RecPayCode NULL ,  
							RecPayDLRef NULL ,  
							RPDlTitle NULL ,  
							Code NULL ,  
							BankRef NULL ,  
							BankTitle NULL ,  
							BranchTitle NULL ,  
							AccountNo NULL ,  
							Number NULL ,  
							DarVajh NULL ,  
							ChequeDate NULL ,  
							RecDate NULL ,  
							Price NULL ,  
							State NULL ,  
							StateTitle NULL ,  
							StateDlTitle NULL ,  
							Description NULL ,  
							fullBankName NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Id)
						);                           
						";
        }
        /// <summary>
        /// Fails when the table does not exist, because IF EXISTS is absent.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE RecChequePasNashode;";
        }

        /// <summary>
        /// A null row is ignored. Each column is read by name, so a missing column raises
        /// ArgumentException. Nullable columns holding DBNull are skipped and keep the value
        /// already in the property.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                // The key columns are unboxed without DBNull checks. A NULL or a non-Int32 integer
                // throws InvalidCastException and leaves the object partly filled.
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                if (row["RecPayRef"] != DBNull.Value)
                {
                    RecPayRef =(Nullable<int>)row["RecPayRef"];
                }

                if (row["RecPayCode"] != DBNull.Value)
                {
                    RecPayCode =(Nullable<int>)row["RecPayCode"];
                }

                if (row["RecPayDLRef"] != DBNull.Value)
                {
                    RecPayDLRef =(Nullable<int>)row["RecPayDLRef"];
                }

                if (row["RPDlTitle"] != DBNull.Value)
                {
                    RPDlTitle =(string)row["RPDlTitle"];
                }

                if (row["Code"] != DBNull.Value)
                {
                    Code =(Nullable<int>)row["Code"];
                }

                if (row["BankRef"] != DBNull.Value)
                {
                    BankRef =(Nullable<int>)row["BankRef"];
                }

                if (row["BankTitle"] != DBNull.Value)
                {
                    BankTitle =(string)row["BankTitle"];
                }

                if (row["BranchTitle"] != DBNull.Value)
                {
                    BranchTitle =(string)row["BranchTitle"];
                }

                if (row["AccountNo"] != DBNull.Value)
                {
                    AccountNo =(string)row["AccountNo"];
                }

                if (row["Number"] != DBNull.Value)
                {
                    Number =(Nullable<int>)row["Number"];
                }

                if (row["DarVajh"] != DBNull.Value)
                {
                    DarVajh =(string)row["DarVajh"];
                }

                if (row["ChequeDate"] != DBNull.Value)
                {
                    ChequeDate =(string)row["ChequeDate"];
                }

                if (row["RecDate"] != DBNull.Value)
                {
                    RecDate =(string)row["RecDate"];
                }

                if (row["Price"] != DBNull.Value)
                {
                    // Unboxed as decimal, so a double or Int64 in the row throws even though the
                    // value is numeric.
                    Price =(Nullable<decimal>)row["Price"];
                }

                if (row["State"] != DBNull.Value)
                {
                    State =(Nullable<int>)row["State"];
                }

                if (row["StateTitle"] != DBNull.Value)
                {
                    StateTitle =(string)row["StateTitle"];
                }

                if (row["StateDlTitle"] != DBNull.Value)
                {
                    StateDlTitle =(string)row["StateDlTitle"];
                }

                if (row["Description"] != DBNull.Value)
                {
                    Description =(string)row["Description"];
                }

                if (row["fullBankName"] != DBNull.Value)
                {
                    // This is the last column read. If any earlier cast throws, this and the other
                    // later properties keep their prior values.
                    fullBankName =(string)row["fullBankName"];
                }
            }
        }
    }
}
