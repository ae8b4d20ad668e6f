/*
 * Maps a Store record between a System.Data row and its SQLite table, and supplies the raw CREATE
 * and DROP statements. FetchDataWebApi.FillStore fills one instance per DataSet row.
 */
using SQLite.Net.Attributes;
using System;

namespace TelsaRel.Entity {
public class Store {
	
		public int AppCustomerCode { get; set; }
		public string DBName { get; set; }
		public int Id { get; set; }
		public int? Code { get; set; }
		public string Title { get; set; }
		public byte? IsActive { get; set; }
		public int? DLRef { get; set; }

		public static string GetCreateSQL()
		{
			// The composite key (AppCustomerCode, DBName, Id) lets different customers and
			// databases reuse the same store Id.
			var sql = "\r\n" +
					"\t\t\t\t\t\tCREATE TABLE IF NOT EXISTS Store (\r\n" +
			"\t\t\t\t\t\t\tAppCustomerCode NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tDBName NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tId NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tCode NULL ,  \r\n" +
		"\t\t\t\t\t\t\tTitle NULL ,  \r\n" +
		"\t\t\t\t\t\t\tIsActive NULL ,  \r\n" +
		"\t\t\t\t\t\t\tDLRef NULL ,  \r\n" +
			"\t\t\t\t\t\t\t\r\n" +
			"\t\t\t\t\t\t\tPRIMARY KEY (AppCustomerCode, DBName, Id)\r\n" +
			"\t\t\t\t\t\t);                           \r\n" +
			"\t\t\t\t\t\t";
			return sql;
		}
 

	public static string GetDropSQL()
	{
        var sql = "DROP TABLE Store;";
        return sql;
	}


	public void FillByDataRow(System.Data.DataRow row)
	{
		if (row != null)
		{
				// Key fields are cast without a DBNull check and throw on a null or a value boxed
				// as another type. IsActive must be boxed as a byte for its cast to succeed.
				AppCustomerCode = (int) row["AppCustomerCode"] ;
				DBName = (string) row["DBName"] ;
				Id = (int) row["Id"] ;
				if(row["Code"] != System.DBNull.Value) { Code= (int?) row["Code"] ; }
				if(row["Title"] != System.DBNull.Value) { Title= (string) row["Title"] ; }
				if(row["IsActive"] != System.DBNull.Value) { IsActive= (byte?) row["IsActive"] ; }
				if(row["DLRef"] != System.DBNull.Value) { DLRef= (int?) row["DLRef"] ; }
			}
		}
	}

}
