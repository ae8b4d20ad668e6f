/*
 * Loads tables from JSON files in the app data folder into the shared SQLite connection from
 * DataManager.Instance. Each public fill delegates to the generic FillTable, which reads one file,
 * deserializes it as a list of the entity and inserts every item. Failures go into the caller's
 * error list instead of being thrown.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace TelsaRel.Entity
{
	public class FetchDataJson
	{

		public SQLite.Net.SQLiteConnection db;
		const int DELAYTIMEOUT = 1000;

		public FetchDataJson()
		{			
			db = DataManager.Instance.db;
		}



		/// <summary>
		/// The path comes from the table name: "Bill" becomes &lt;app data path&gt;/Bill.json. A
		/// missing file, bad JSON or a failed insert all end in the catch, and the one-second delay
		/// runs first in every call.
		/// </summary>
		public async Task FillTable<T>(string tableName, List<string> errorList)
		{
			await Task.Delay(DELAYTIMEOUT);

			string jsonFileName = Common.GetAppDataPath() + "/" + tableName + ".json";
			try
			{
   
				var jsonData = File.ReadAllText(jsonFileName);
				var getList = JsonConvert.DeserializeObject<List<T>>(jsonData);
				db.InsertAll(getList,true);
			}
			catch (Exception ex)
			{
				errorList.Add("Fill" + tableName + " = " + ex.Message);
			}

		}


        public async Task FillBill(List<string> errorList)
		{
            await FillTable<Bill>("Bill", errorList);
		}

		public async Task FillBillDetail(int dlGroup, List<string> errorList)
		{
			// Only groups 1 to 4 select a file. Any other value returns without loading anything
			// or adding an error.
			if (dlGroup == 1)
			await FillTable<BillDetail>("BillDetail_BuyerDetail", errorList);
			else if (dlGroup == 2)
				await FillTable<BillDetail>("BillDetail_OwnerDetail", errorList);
			else if (dlGroup == 4)
				await FillTable<BillDetail>("BillDetail_ElseDetail", errorList);
			else if (dlGroup == 3)
				await FillTable<BillDetail>("BillDetail_BankDetail", errorList);

		}
        public async Task FillBuyer(List<string> errorList)
        {
            await FillTable<Buyer>("Buyer", errorList);
        }

	}
}
