/*
 * Holds the app's one shared settings object: the signed-in user records, the chosen database, ad
 * settings, and the access and licence checks built on them. The first read of Instance builds it,
 * and the constructor reads the user name and database choice from a JSON file in the app folder.
 * SaveToFile writes those values back to the same file. Access checks read the AppUserDB record,
 * the ad limits prefer AppUser values over local fields, and the expiry date comes from
 * AppUser.ExpireDate.
 */
using System;
using Test;
using SQLite.Net;
using System.IO;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TelsaRel.Entity
{
	public class AppConfig
	{
        /// <summary>
        /// Stays null until other code sets it. Publish_url, the ad getters and GetAppExpireDate
        /// all cope with null, but SaveToFile needs it set.
        /// </summary>
        public vwPersonAppUser AppUser;
        public vwPersonAppUserDB AppUserDB;
        /// <summary>
        /// Filled by LoadFromFile, but SaveToFile writes AppUser.UserName, not this field.
        /// </summary>
        public string UserName;
		public string Pass;


        public string DBName;
		public int DBNameIndex;

		public bool IsWorkOnLine;

		/// <summary>
		/// The CRM_URL environment variable, when set, replaces the built-in address.
		/// </summary>
		public string CRM_url { get { return Environment.GetEnvironmentVariable("CRM_URL") ?? "http://203.0.113.10:29305/api"; } }
		public string Publish_url { get { 
				if (AppUser != null)
				{
					return AppUser.PublishUrl;
				}
					return "";
				} }

		public string ad_app_id;
		public string ad_unit_id_banner;
		public string ad_unit_id_interstitial;
		public string ad_unit_id_reward;
		public int ad_banner_max;
		public int ad_banner_interval;
		public string ad_banner_size_page1;
		public string ad_banner_size_page2;
		public string ad_banner_size_page3;
		public string ad_interestitial_canSetForceShowBanner;
		public int ad_banner_CurrentShowCount;


        public bool ForceShowAd = true;
        public bool ForceShowAdLearnVideo = true;


        private static AppConfig _instance;
        public static AppConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AppConfig();
                }

                return _instance;
            }
        }

        private string fileName;

		private AppConfig()
		{
            fileName = Path.Combine(
            Common.GetAppPath(), "AppConfig.json");
            LoadFromFile();
        }

		public void SaveToFile()
		{
            var dic = new Dictionary<string, string>()
            {
                { "UserName" , AppUser.UserName },
                { "DBName" , DBName },
                { "DBNameIndex" , DBNameIndex.ToString() }
            };

            var str = JsonConvert.SerializeObject(dic, Formatting.Indented);
            // Written as UTF-16 with a byte-order mark, which File.ReadAllText detects when
            // LoadFromFile reads the file back.
            File.WriteAllText(fileName, str, System.Text.Encoding.Unicode);

        }

		public void LoadFromFile()
		{

			if (File.Exists(fileName))
            {
                try
                {
                    var dic = new Dictionary<string, string>();

                    var str = File.ReadAllText(fileName);

                    // If the file holds JSON null, the dictionary is null, the next call throws,
                    // and the catch leaves every field as it was.
                    dic = JsonConvert.DeserializeObject<Dictionary<string, string>>(str);

                    // A missing key sets the field to null instead of keeping its earlier value.
                    dic.TryGetValue("UserName", out this.UserName);
                    dic.TryGetValue("DBName", out this.DBName);

                    string temp;
                    dic.TryGetValue("DBNameIndex", out temp);

                    // A missing or non-numeric index becomes 0.
                    int.TryParse(temp, out this.DBNameIndex);
                }
                catch
                {

                }
            }
        }


		public bool HasLicense(string today)
		{
			string date = GetAppExpireDate();

					// This is a plain string comparison, so it only orders correctly when both
					// values use the same fixed-width digit layout.
					if (today.CompareTo(date) > 0)
					{
						return false;
					}

			return true;
		}

		public string GetAppExpireDate()
		{
			try
			{ 
			// The text from TestEn.doDeTest is split on ';' and its second part is formatted. Any
			// failure, such as a null AppUser or no second part, returns an empty string.
			return Common.GetDate10DigitFormat(
				TestEn.doDeTest(Instance.AppUser.ExpireDate).Split(';')[1]
				);
			}
			catch 
			{
				return "";
			}
		}

		private bool HasAccess(byte? field)
		{
			// With no record or no stored flag, access is allowed. Otherwise only the value 1
			// allows it, so 0 or 2 deny.
			if (AppUserDB == null)
			{
				return true;
			}

			if (! field.HasValue)
			{
				return true;
			}

			return field == 1;
		}
		public bool HasAccess_Buyer
        {
			get
			{
				if (AppUserDB == null)
				{
					return true;
				}

				return HasAccess( AppUserDB.AccessBuyer);
			}
        }
		public bool HasAccess_Owner
        {
			get
			{
				if (AppUserDB == null)
				{
					return true;
				}

				return HasAccess( AppUserDB.AccessOwner);
			}
		}

		public bool HasAccess_Bank
        {
			get
			{
				if (AppUserDB == null)
				{
					return true;
				}

				return HasAccess( AppUserDB.AccessBank);
			}
		}
		
		public bool HasAccess_Else
        {
			get
			{
				if (AppUserDB == null)
				{
					return true;
				}

				return HasAccess( AppUserDB.AccessElse);
			}
		}

		public bool HasAccess_RecPay
        {
			get
			{
				if (AppUserDB == null)
				{
					return true;
				}

				return HasAccess( AppUserDB.AccessRecPay);
			}
		}
		
		public bool HasAccess_SMBuy
        {
			get
			{
				if (AppUserDB == null)
				{
					return true;
				}

				return HasAccess( AppUserDB.AccessSMBuy);
			}
		}

		public int GetAdBannerMax
        {
			get
			{
				if (AppUser != null)
				{
					// A null or non-positive user value falls back to the local field. For
					// example, null or 0 returns ad_banner_max, while 5 returns 5.
					if (AppUser.ad_banner_max.GetValueOrDefault()>0)
					{
					return AppUser.ad_banner_max.Value;
					}
				}
				return this.ad_banner_max;
			}
		}
		public int GetAdBannerInterval
        {
			get
			{
				if (AppUser != null)
				{
					if (AppUser.ad_banner_interval.GetValueOrDefault()>0)
					{
					return AppUser.ad_banner_interval.Value;
					}
					}
				return this.ad_banner_interval;
			}
		}







    }
}
