/*
 * Maps a DL record between a System.Data row, its own SQLite table and the raw SQL that creates
 * and drops that table. FetchDataWebApi.FillDL builds one instance per DataSet row through
 * FillByDataRow and inserts it.
 */
using SQLite.Net.Attributes;
using System;

namespace TelsaRel.Entity {
public class DL {
	
		public int AppCustomerCode { get; set; }
		public string DBName { get; set; }
		public int Id { get; set; }
		public int? DLGroupRef { get; set; }
		public string Code { get; set; }
		public string Title { get; set; }
		public DateTime? ModifiedDate { get; set; }
	
			public int? IsModified { get; set; } 
			public int? IsNewRecord { get; set; } 

		public static string GetCreateSQL()
		{
			// The key is the triple (AppCustomerCode, DBName, Id), so the same Id may appear once
			// for each customer and database. A second row with the same triple makes an insert
			// fail.
			var sql = "\r\n" +
					"\t\t\t\t\t\tCREATE TABLE IF NOT EXISTS DL (\r\n" +
			"\t\t\t\t\t\t\tAppCustomerCode NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tDBName NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tId NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tDLGroupRef NULL ,  \r\n" +
		"\t\t\t\t\t\t\tCode NULL ,  \r\n" +
		"\t\t\t\t\t\t\tTitle NULL ,  \r\n" +
		"\t\t\t\t\t\t\tModifiedDate NULL ,  \r\n" +
		"\t\t\t\t\t\t\tIsModified NULL ,  \r\n" +
		"\t\t\t\t\t\t\tIsNewRecord NULL ,  \r\n" +
			"\t\t\t\t\t\t\t\r\n" +
			"\t\t\t\t\t\t\tPRIMARY KEY (AppCustomerCode, DBName, Id)\r\n" +
			"\t\t\t\t\t\t);                           \r\n" +
			"\t\t\t\t\t\t";
			return sql;
		}
 

	public static string GetDropSQL()
	{
        var sql = "DROP TABLE DL;";
        return sql;
	}


	public void FillByDataRow(System.Data.DataRow row)
	{
		if (row != null)
		{
				// The three key fields are cast directly. A DBNull, or a value boxed as another
				// type such as a long, throws InvalidCastException and leaves the remaining fields
				// unset.
				AppCustomerCode = (int) row["AppCustomerCode"] ;
				DBName = (string) row["DBName"] ;
				Id = (int) row["Id"] ;
				// Optional fields are copied only when they are not DBNull. Otherwise they keep
				// their current value, which is null on a new instance.
				if(row["DLGroupRef"] != System.DBNull.Value) { DLGroupRef= (int?) row["DLGroupRef"] ; }
				if(row["Code"] != System.DBNull.Value) { Code= (string) row["Code"] ; }
				if(row["Title"] != System.DBNull.Value) { Title= (string) row["Title"] ; }
				if(row["ModifiedDate"] != System.DBNull.Value) { ModifiedDate= (DateTime?) row["ModifiedDate"] ; }
				if(row["IsModified"] != System.DBNull.Value) { IsModified= (int?) row["IsModified"] ; }
				if(row["IsNewRecord"] != System.DBNull.Value) { IsNewRecord= (int?) row["IsNewRecord"] ; }
			}
		}
	}

}
