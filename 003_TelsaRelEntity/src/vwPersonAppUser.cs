/*
 * A plain property bag that combines an app user's login, publish URL, expiry and activity fields
 * with the person's code, name, address, mobile number and remaining balance.
 */
using System;

namespace TelsaRel.Entity {
public class vwPersonAppUser {
	
		public int Id { get; set; }
		public int PersonRef { get; set; }
		public string UserName { get; set; }
		public string Pass { get; set; }
		public string PublishUrl { get; set; }
		/// <summary>
		/// ExpireDate and CRMExpireDate are strings, not DateTime values.
		/// </summary>
		public string ExpireDate { get; set; }
		public byte? IsActive { get; set; }
		public DateTime? CreationDateTime { get; set; }
		public DateTime? ModifiedDate { get; set; }
		public byte? IsPaiedMoney { get; set; }
		public int? ad_banner_max { get; set; }
		public int? ad_banner_interval { get; set; }
		public int Code { get; set; }
		public string Name { get; set; }
		public string Addr { get; set; }
		public string Mobile { get; set; }
		public decimal? RemainReal { get; set; }
		public string CRMExpireDate { get; set; }
		/// <summary>
		/// There are four numbered count and date pairs; each count is nullable and each date is a
		/// string.
		/// </summary>
		public int? Action1Count { get; set; }
		public string Action1Date { get; set; }
		public int? Action2Count { get; set; }
		public string Action2Date { get; set; }
		public int? Action3Count { get; set; }
		public string Action3Date { get; set; }
		public int? Action4Count { get; set; }
		public string Action4Date { get; set; }
	
	}

}
