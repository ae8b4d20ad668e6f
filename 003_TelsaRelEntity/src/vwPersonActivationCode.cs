/*
 * A plain property bag for an activation code record, together with the person's code and name and
 * text descriptions of its activation and action types.
 */
using System;

namespace TelsaRel.Entity {
public class vwPersonActivationCode {
	
		public int Id { get; set; }
		public int PersonRef { get; set; }
		/// <summary>
		/// Date, NewExpireDate and ActionDate are strings, while CreationDateTime is a nullable
		/// DateTime.
		/// </summary>
		public string Date { get; set; }
		public byte? ActivationType { get; set; }
		public string ActivationCode { get; set; }
		public string NewExpireDate { get; set; }
		public byte? ActionType { get; set; }
		public byte? ActionNum { get; set; }
		public DateTime? CreationDateTime { get; set; }
		public byte? IsSent { get; set; }
		public string SentTelNo { get; set; }
		public string SentMessage { get; set; }
		public string ActionDate { get; set; }
		public int? Code { get; set; }
		public string Name { get; set; }
		public string ActivationTypeDesc { get; set; }
		public string ActionTypeDesc { get; set; }
		public byte? IsViewedByPhone { get; set; }
		public byte? IsPerformAuto { get; set; }
	
	}

}
