/*
 * Fills the shared SQLite connection from two sources: Bill and BillDetail lists downloaded as
 * JSON from a web API, and entity tables copied row by row from a System.Data.DataSet. The
 * constructor fixes the base URL, customer code and database name that every download URI is built
 * from. Each fill waits one second and then works independently, so callers choose the order and
 * await the fills one after another. A failed download, a failed upsert or a failed single row
 * becomes a line in the caller's error list rather than an exception.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;


namespace TelsaRel.Entity
{
	public class FetchDataWebApi
	{
		/// <summary>
		/// Each path segment is appended with its own leading slash, so a trailing slash here would
		/// produce a double slash in the URI.
		/// </summary>
		private string _publishUrl;
		private int _appCustomerCode;
		private string _dbName;

		/// <summary>
		/// This connection comes from DataManager.Instance in the constructor, so every instance
		/// writes through the same connection.
		/// </summary>
		private SQLite.Net.SQLiteConnection db;
		/// <summary>
		/// Every fill starts with this one-second wait, so awaiting N fills in sequence takes at
		/// least N seconds.
		/// </summary>
		const int DELAYTIMEOUT = 1000;

		public FetchDataWebApi(string publishUrl, int appCustomerCode, string dbName)
		{			
			db = DataManager.Instance.db;

			_publishUrl = publishUrl;
			_appCustomerCode = appCustomerCode;
			_dbName = dbName;
		}



		/// <summary>
		/// Downloads the bills of one DL group and upserts them. For example, with customer code 7,
		/// database "X" and group 2, the request goes to &lt;publishUrl&gt;/Bills/7/X/2. If the
		/// call or the JSON parse fails, getList stays the empty list created below, so the insert
		/// step writes nothing and only the download error is reported.
		/// </summary>
		public async Task FillBillAsync(int dlGroupRef, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var getList = new List<Bill>();

			using (var httpClient = new HttpClient())
			{
				var uri = _publishUrl + @"/Bills/" + _appCustomerCode.ToString() + @"/" + _dbName   + @"/" + dlGroupRef.ToString();
				try
				{
					// The download is awaited, so the calling thread is free meanwhile; any failure
					// surfaces here as its own exception.
					getList = JsonConvert.DeserializeObject<List<Bill>>(await httpClient.GetStringAsync(uri));
				}
				catch (Exception ex)
				{
					errorList.Add("FillBill  Call Api " + uri + " : " + ex.Message);
				}
			}

			try
			{
				// InsertOrReplaceAll replaces a stored row whose primary key matches instead of
				// failing on that row.
				db.InsertOrReplaceAll(getList);
			}
			catch (Exception ex)
			{
				errorList.Add("FillBill  InsertOrReplaceAll:  " + ex.Message);
			}


		}

		/// <summary>
		/// Uses the same download-then-upsert steps as the group overload, but the URI has no group
		/// segment: &lt;publishUrl&gt;/BillDetails/&lt;code&gt;/&lt;dbName&gt;.
		/// </summary>
		public async Task FillBillDetailAsync(List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var getList = new List<BillDetail>();

			using (var httpClient = new HttpClient())
			{
				var uri = _publishUrl + @"/BillDetails/" + _appCustomerCode.ToString() + @"/" + _dbName;
				try
				{
					getList = JsonConvert.DeserializeObject<List<BillDetail>>(await httpClient.GetStringAsync(uri));
				}
				catch (Exception ex)
				{
					errorList.Add("FillBillDetail  Call Api " + uri + " : " + ex.Message);
				}
			}

			try
			{
				db.InsertOrReplaceAll(getList);
			}
			catch (Exception ex)
			{
				errorList.Add("FillBillDetail  : " + ex.Message);
			}


		}



		/// <summary>
		/// The DL group becomes the last path segment, for example .../BillDetails/7/X/3.
		/// </summary>
		public async Task FillBillDetailAsync(int dlGroupRef, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var getList = new List<BillDetail>();

			using (var httpClient = new HttpClient())
			{
				var uri = _publishUrl + @"/BillDetails/" + _appCustomerCode.ToString() + @"/" + _dbName + @"/" + dlGroupRef.ToString();
				try
				{
					getList = JsonConvert.DeserializeObject<List<BillDetail>>(await httpClient.GetStringAsync(uri));
				}
				catch (Exception ex)
				{
					errorList.Add("FillBillDetail  Call Api " + uri + " : " + ex.Message);
				}
			}

			try
			{
				db.InsertOrReplaceAll(getList);
			}
			catch (Exception ex)
			{
				errorList.Add("FillBillDetail  : " + ex.Message);
			}


		}

		/// <summary>
		/// Each DataSet fill looks up its table by exact name. The lookup and the loop sit outside
		/// the try, so only per-row failures are caught, and the loop moves on to the next row.
		/// Anything that fails before the loop reaches the caller.
		/// </summary>
		public async Task FillBuyer(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["Buyer"];

			// A new instance for every row, so a null field does not keep the previous row's value.
			Buyer iRow  = new  Buyer();
            foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new Buyer();
					iRow.FillByDataRow((System.Data.DataRow)row);
                    db.Insert(iRow);
				}
				catch (Exception ex)
				{
                    // The message reads fields from the instance built for the failing row. If
                    // FillByDataRow threw partway through, fields it had not reached still hold
                    // their defaults.
                    errorList.Add("FillBuyer  Code= " + iRow.Code.ToString() + " " + iRow.Name + ": " + ex.Message);
				}
			}

		}



        public async Task FillChequeBookPasNashode(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["ChequeBookPasNashode"];

			ChequeBookPasNashode iRow = new ChequeBookPasNashode();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new ChequeBookPasNashode();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					// This message identifies the row by DLRef rather than by an Id.
					errorList.Add("FillChequeBookPasNashode    Id= " + iRow.DLRef.ToString() + " " + ex.Message);
				}
			}

		}

        public async Task FillDL(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["DL"];

			DL iRow = new DL();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new DL();
					iRow.FillByDataRow((System.Data.DataRow)row);
					// This is a plain Insert, not an upsert. A row the table refuses, such as one
					// with a repeated key, lands in the catch and is skipped.
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("FillDl    Id= " + iRow.Id.ToString() + " " + iRow.Title + ": " + ex.Message);
				}
			}

		}


        public async Task FillgnrLookup(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["gnrLookup"];

			gnrLookup iRow = new gnrLookup();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new gnrLookup();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("FillGnrLookup    Id= " + iRow.Id.ToString() + " " + iRow.Title + ": " + ex.Message);
				}
			}

		}
		public async Task FillgnrStuff(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["gnrStuff"];

			gnrStuff iRow = new gnrStuff();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new gnrStuff();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("FillgnrStuff    Id= " + iRow.Id.ToString() + " " + iRow.Title + ": " + ex.Message);
				}
			}

		}

        public async Task FillOwner(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["Owner"];

			Owner iRow = new Owner();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new Owner();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("Owner Code= " + iRow.Code.ToString() + " " + iRow.Name + ": " + ex.Message);
				}
			}

		}

		public async Task FillPayChequePasNashode(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["PayChequePasNashode"];

			PayChequePasNashode iRow = new PayChequePasNashode();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new PayChequePasNashode();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("FillPayChequePasNashode    Id= " + iRow.Id.ToString() + " " + ex.Message);
				}
			}

		}
        public async Task FillRecChequePasNashode(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["RecChequePasNashode"];

			RecChequePasNashode iRow = new RecChequePasNashode();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new RecChequePasNashode();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("FillRecChequePasNashode    Id= " + iRow.Id.ToString() + " " + ex.Message);
				}
			}

		}

		public async Task FillPersonPic(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["PersonPic"];

			PersonPic iRow = new PersonPic();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new PersonPic();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					// PersonPic rows are identified in errors by PersonRef.
					errorList.Add("FillPersonPic    PersonRef= " + iRow.PersonRef.ToString() + " " + ex.Message);
				}
			}

		}


		public async Task FillStore(System.Data.DataSet ds, List<string> errorList)
		{

			await Task.Delay(DELAYTIMEOUT);

			var tb = ds.Tables["Store"];

			Store iRow = new Store();
			foreach (var row in tb.Rows)
			{
				try
				{
					iRow = new Store();
					iRow.FillByDataRow((System.Data.DataRow)row);
					db.Insert(iRow);
				}
				catch (Exception ex)
				{
					errorList.Add("FillStore    Id= " + iRow.Id.ToString() + " " + iRow.Title + ": " + ex.Message);
				}
			}

		}
	}
}
