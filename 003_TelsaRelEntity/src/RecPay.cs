/*
 * Maps a RecPay record between a System.Data row and its SQLite table, with raw SQL that creates
 * and drops the table. Unlike DL and Store, it is keyed by an autoincrementing Id alone.
 * AppCustomerCode and DBName are plain NOT NULL columns.
 */
using SQLite.Net.Attributes;
using System;

namespace TelsaRel.Entity {
public class RecPay {
	
		[PrimaryKeyAttribute,AutoIncrementAttribute]
		public int Id { get; set; }
		public int AppCustomerCode { get; set; }
		public string DBName { get; set; }
		public int Kind { get; set; }
		public int? DLRef { get; set; }
		public int PersonCode { get; set; }
		public string RPDate { get; set; }
		public int RPType { get; set; }
		/// <summary>
		/// FillByDataRow unboxes Price as a decimal, so the source column must hold decimal values,
		/// not doubles.
		/// </summary>
		public decimal? Price { get; set; }
		public string Description { get; set; }
		public int? CreatorRef { get; set; }
		public int? ModifierRef { get; set; }
		public DateTime? CreationDate { get; set; }
		public DateTime? ModifiedDate { get; set; }
	
			public int? IsModified { get; set; } 
			public int? IsNewRecord { get; set; } 

		public static string GetCreateSQL()
		{
			// Only Id, AppCustomerCode and DBName have declared types. NOT NULL is kept for Kind,
			// PersonCode, RPDate and RPType, matching their non-nullable properties, and every
			// other column accepts NULL.
			var sql = "\r\n" +
					"\t\t\t\t\t\tCREATE TABLE IF NOT EXISTS RecPay (\r\n" +
					"\t\t\t\t\t\t\tId integer NOT NULL PRIMARY KEY AUTOINCREMENT,  \r\n"+
		            "\t\t                    AppCustomerCode integer NOT NULL,\r\n"+
		            "\t\t                    DBName text NOT NULL,\r\n" +
			"\t\t\t\t\t\t\tKind NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tDLRef NULL ,  \r\n" +
		"\t\t\t\t\t\t\tPersonCode NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tRPDate NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tRPType NOT NULL ,  \r\n" +
		"\t\t\t\t\t\t\tPrice NULL ,  \r\n" +
		"\t\t\t\t\t\t\tDescription NULL ,  \r\n" +
		"\t\t\t\t\t\t\tCreatorRef NULL ,  \r\n" +
		"\t\t\t\t\t\t\tModifierRef NULL ,  \r\n" +
		"\t\t\t\t\t\t\tCreationDate NULL ,  \r\n" +
		"\t\t\t\t\t\t\tModifiedDate NULL ,  \r\n" +
            		"                            IsModified NULL,\r\n"+
            		"                            IsNewRecord NULL\r\n"+
			"\t\t\t\t\t\t\t\r\n" +
			"\t\t\t\t\t\t);                           \r\n" +
			"\t\t\t\t\t\t";
			return sql;
		}
 

	public static string GetDropSQL()
	{
        var sql = "DROP TABLE RecPay;";
        return sql;
	}


	public void FillByDataRow(System.Data.DataRow row)
	{
		if (row != null)
		{
				// Id is copied from the row even though the table can generate it. Kind,
				// PersonCode, RPDate and RPType are cast without a DBNull check, so a null in any
				// of them throws and stops the copy at that field.
				Id = (int) row["Id"] ;
				AppCustomerCode = (int) row["AppCustomerCode"] ;
				DBName = (string) row["DBName"] ;
				Kind = (int) row["Kind"] ;
				if(row["DLRef"] != System.DBNull.Value) { DLRef= (int?) row["DLRef"] ; }
				PersonCode = (int) row["PersonCode"] ;
				RPDate = (string) row["RPDate"] ;
				RPType = (int) row["RPType"] ;
				// Each optional field is assigned only when its value is not DBNull. A reused
				// instance would keep its old value, while a fresh instance leaves the field null.
				if(row["Price"] != System.DBNull.Value) { Price= (decimal?) row["Price"] ; }
				if(row["Description"] != System.DBNull.Value) { Description= (string) row["Description"] ; }
				if(row["CreatorRef"] != System.DBNull.Value) { CreatorRef= (int?) row["CreatorRef"] ; }
				if(row["ModifierRef"] != System.DBNull.Value) { ModifierRef= (int?) row["ModifierRef"] ; }
				if(row["CreationDate"] != System.DBNull.Value) { CreationDate= (DateTime?) row["CreationDate"] ; }
				if(row["ModifiedDate"] != System.DBNull.Value) { ModifiedDate= (DateTime?) row["ModifiedDate"] ; }
				if(row["IsModified"] != System.DBNull.Value) { IsModified= (int?) row["IsModified"] ; }
				if(row["IsNewRecord"] != System.DBNull.Value) { IsNewRecord= (int?) row["IsNewRecord"] ; }
			}
		}
	}

}
