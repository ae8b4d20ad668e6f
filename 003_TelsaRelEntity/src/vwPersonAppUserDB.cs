/*
 * A plain property bag naming one database an app user is linked to, with its title and the user
 * name.
 */
using System;

namespace TelsaRel.Entity {
public class vwPersonAppUserDB {
	
		public int Id { get; set; }
		public int PersonAppUserRef { get; set; }
		public string DBName { get; set; }
		public string DBTitle { get; set; }
		public DateTime? CreationDateTime { get; set; }
		/// <summary>
		/// Six nullable byte access flags, one for each area; null is distinct from 0.
		/// </summary>
		public byte? AccessOwner { get; set; }
		public byte? AccessBank { get; set; }
		public byte? AccessElse { get; set; }
		public byte? AccessRecPay { get; set; }
		public byte? AccessSMBuy { get; set; }
		public string UserName { get; set; }
		public byte? AccessBuyer { get; set; }
	
	}

}
