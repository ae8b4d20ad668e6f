/*
 * Maps one BuySM purchase line to a SQLite.Net entity and supplies the raw SQL that creates and
 * drops its table. The attributes on the class and the hand-written CREATE statement describe the
 * same columns, so a property added or renamed here must change in GetCreateSQL too.
 */
using SQLite.Net.Attributes;
using System;

namespace TelsaRel.Entity {
public class BuySM {
	
		/// <summary>
		/// The table declares Id as INTEGER PRIMARY KEY AUTOINCREMENT, so SQLite can generate it
		/// for a row inserted without one.
		/// </summary>
		[PrimaryKeyAttribute,AutoIncrementAttribute]
		public int Id { get; set; }
		public int AppCustomerCode { get; set; }
		public string DBName { get; set; }
		public int? StoreRef { get; set; }
		public string StoreTitle { get; set; }
		public int? OwnerRef { get; set; }
		public string OwnerName { get; set; }
		public int? OwnerDLRef { get; set; }
		public int? DLRef { get; set; }
		public string DlName { get; set; }
		/// <summary>
		/// The date is held as text, not as a DateTime.
		/// </summary>
		public string Date { get; set; }
		public int gnrStuffRef { get; set; }
		public string StuffTitle { get; set; }
		public int? UnitLookupRef { get; set; }
		public string UnitLookupTitle { get; set; }
		public double UnitWeight { get; set; }
		/// <summary>
		/// Qty and Weight may be null, while UnitWeight, NetWeight, Fee and Price are plain doubles
		/// that default to 0.
		/// </summary>
		public double? Qty { get; set; }
		public double? Weight { get; set; }
		public double NetWeight { get; set; }
		public double Fee { get; set; }
		public double Price { get; set; }
		public string Description { get; set; }
		public byte? Status { get; set; }
		public DateTime? CreationDate { get; set; }
	
			public int? IsModified { get; set; } 
			public int? IsNewRecord { get; set; } 

		public static string GetCreateSQL()
		{
			// Only Id, AppCustomerCode and DBName get declared types and NOT NULL. Every other
			// column has no declared type, so SQLite stores each value with whatever type it is
			// bound as. IF NOT EXISTS lets this run again safely, but it never alters an existing
			// table's columns.
			var sql = "\r\n" +
					"\t\t\t\t\t\tCREATE TABLE IF NOT EXISTS BuySM (\r\n" +
					"\t\t\t\t\t\t\tId integer NOT NULL PRIMARY KEY AUTOINCREMENT,  \r\n"+
		            "\t\t                    AppCustomerCode integer NOT NULL,\r\n"+
		            "\t\t                    DBName text NOT NULL,\r\n" +
			"\r\n" +
                		"                            StoreRef ,\r\n" +
		"                            StoreTitle ,\r\n" +
		"                            OwnerRef ,\r\n" +
		"                            OwnerName ,\r\n" +
		"                            OwnerDLRef ,\r\n" +
		"                            DLRef ,\r\n" +
		"                            DlName ,\r\n" +
		"                            Date ,\r\n" +
		"                            gnrStuffRef ,\r\n" +
		"                            StuffTitle ,\r\n" +
		"                            UnitLookupRef ,\r\n" +
		"                            UnitLookupTitle ,\r\n" +
		"                            UnitWeight ,\r\n" +
		"                            Qty ,\r\n" +
		"                            Weight ,\r\n" +
		"                            NetWeight ,\r\n" +
		"                            Fee ,\r\n" +
		"                            Price ,\r\n" +
		"                            Description ,\r\n" +
		"                            Status ,\r\n" +
		"                            CreationDate ,\r\n" +
			"\r\n" +
            		"                            \r\n"+
            		"                            IsModified NULL,\r\n"+
            		"                            IsNewRecord NULL\r\n"+
			"\t\t\t\t\t\t\t\r\n" +
			"\t\t\t\t\t\t);                           \r\n" +
			"\t\t\t\t\t\t";
			return sql;
		}
 

	public static string GetDropSQL()
	{
        // Without IF EXISTS, SQLite raises an error when the table is absent.
        var sql = "DROP TABLE BuySM;";
        return sql;
	}


	public void FillByDataRow(System.Data.DataRow row)
	{
	}
	}

}
