/*
 * Maps one PayChequePasNashode row to properties: references, bank and account strings, cheque and
 * pay dates kept as strings, a state and a price. It also returns the scripts that create and drop
 * its table. It has no IsActive, ModifiedDate, IsModified or IsNewRecord fields, and besides the
 * three key columns it requires Price, which is a plain decimal. FillByDataRow reads the row by
 * column name, so the script, the properties and the row columns must share names.
 */
using System;
using System.Data;

namespace TelsaRel.Entity
{
    public class PayChequePasNashode
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public int Id { get;set;}
        public Nullable<int> BankAccountDlRef { get;set;}
        public Nullable<int> RecPayRef { get;set;}
        public Nullable<int> RPCode { get;set;}
        public Nullable<int> RPDLRef { get;set;}
        public string RPDlTitle { get;set;}
        public Nullable<int> ChequeBookRef { get;set;}
        public Nullable<int> RecChequeRef { get;set;}
        public Nullable<int> RecChequeCode { get;set;}
        public string BankTitle { get;set;}
        public string BranchTitle { get;set;}
        public string AccountNo { get;set;}
        public Nullable<int> Code { get;set;}
        public Nullable<int> Number { get;set;}
        public string DarVajh { get;set;}
        /// <summary>
        /// Dates here are strings, not DateTime. FillByDataRow casts them as strings, so the row
        /// must supply text.
        /// </summary>
        public string ChequeDate { get;set;}
        public string PayDate { get;set;}
        public Nullable<int> State { get;set;}
        public string StateTitle { get;set;}
        /// <summary>
        /// Non-nullable, matching the NOT NULL Price column; an unset instance reports 0.
        /// </summary>
        public decimal Price { get;set;}
        public string Description { get;set;}
        public Nullable<int> StateDlRef { get;set;}
        public string fullBankName { get;set;}


        /// <summary>
        /// Columns have no declared types, and NOT NULL applies only to the key and Price. The
        /// composite key (AppCustomerCode, DBName, Id) allows equal Ids under different customer
        /// codes or database names, and IF NOT EXISTS skips creation when the table is already
        /// there.
        /// </summary>
        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS PayChequePasNashode (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Id NOT NULL ,  
							BankAccountDlRef NULL ,  
							RecPayRef NULL ,  
							RPCode NULL ,  
							RPDLRef NULL ,  
							RPDlTitle NULL ,  
							ChequeBookRef NULL ,  
							RecChequeRef NULL ,  
							RecChequeCode NULL ,  
							BankTitle NULL ,  
							BranchTitle NULL ,  
							AccountNo NULL ,  
							Code NULL ,  
							Number NULL ,  
							DarVajh NULL ,  
							ChequeDate NULL ,  
							PayDate NULL ,  
							State NULL ,  
							StateTitle NULL ,  
							Price NOT NULL ,  
							Description NULL ,  
							StateDlRef NULL ,  
							fullBankName NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Id)
						);                           
						";
        }
        /// <summary>
        /// Has no IF EXISTS guard, so dropping a missing table raises a database error.
        /// </summary>
        public static string GetDropSQL()
        {
            return @"DROP TABLE PayChequePasNashode;";
        }

        /// <summary>
        /// A null row changes nothing. Each nullable column is copied only when it is not DBNull
        /// and is otherwise left as it was, so fill a new instance per row if stale values matter.
        /// </summary>
        public void FillByDataRow(DataRow row)
        {
            if (row != null)
            {
                // Required columns are unboxed directly. DBNull, a missing column or a non-Int32
                // boxed integer throws, and properties assigned before that point keep their new
                // values.
                AppCustomerCode =(int)row["AppCustomerCode"];
                DBName =(string)row["DBName"];
                Id =(int)row["Id"];
                if (row["BankAccountDlRef"] != DBNull.Value)
                {
                    // Reference columns like this one are unboxed as Int32, so a boxed Int64 from
                    // the data source would throw.
                    BankAccountDlRef =(Nullable<int>)row["BankAccountDlRef"];
                }

                if (row["RecPayRef"] != DBNull.Value)
                {
                    RecPayRef =(Nullable<int>)row["RecPayRef"];
                }

                if (row["RPCode"] != DBNull.Value)
                {
                    RPCode =(Nullable<int>)row["RPCode"];
                }

                if (row["RPDLRef"] != DBNull.Value)
                {
                    RPDLRef =(Nullable<int>)row["RPDLRef"];
                }

                if (row["RPDlTitle"] != DBNull.Value)
                {
                    RPDlTitle =(string)row["RPDlTitle"];
                }

                if (row["ChequeBookRef"] != DBNull.Value)
                {
                    ChequeBookRef =(Nullable<int>)row["ChequeBookRef"];
                }

                if (row["RecChequeRef"] != DBNull.Value)
                {
                    RecChequeRef =(Nullable<int>)row["RecChequeRef"];
                }

                if (row["RecChequeCode"] != DBNull.Value)
                {
                    RecChequeCode =(Nullable<int>)row["RecChequeCode"];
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

                if (row["Code"] != DBNull.Value)
                {
                    Code =(Nullable<int>)row["Code"];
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

                if (row["PayDate"] != DBNull.Value)
                {
                    PayDate =(string)row["PayDate"];
                }

                if (row["State"] != DBNull.Value)
                {
                    State =(Nullable<int>)row["State"];
                }

                if (row["StateTitle"] != DBNull.Value)
                {
                    StateTitle =(string)row["StateTitle"];
                }

                // Price has no DBNull check, so a NULL Price throws InvalidCastException after the
                // earlier properties have been filled. The value must be a boxed decimal.
                Price =(decimal)row["Price"];
                if (row["Description"] != DBNull.Value)
                {
                    Description =(string)row["Description"];
                }

                if (row["StateDlRef"] != DBNull.Value)
                {
                    StateDlRef =(Nullable<int>)row["StateDlRef"];
                }

                if (row["fullBankName"] != DBNull.Value)
                {
                    fullBankName =(string)row["fullBankName"];
                }
            }
        }
    }
}
