/*
 * Holds one setting as a string and builds the SQL that creates the Config table when missing, so
 * each company code and database can hold its own value for the same name.
 */
namespace TelsaRel.Entity
{
    /// <summary>
    /// A named setting value, keyed by AppCustomerCode, DBName and Name.
    /// </summary>
    public class Config
    {
        public int AppCustomerCode { get;set;}
        public string DBName { get;set;}
        public string Name { get;set;}
        public string Value { get;set;}


        public static string GetCreateSQL()
        {
            return
				 @"
						CREATE TABLE IF NOT EXISTS Config (
							AppCustomerCode NOT NULL ,  
							DBName NOT NULL ,  
							Name NOT NULL ,  
							Value NULL ,  
							
							PRIMARY KEY (AppCustomerCode, DBName, Name)
						);                           
						";
        }
    }
}
