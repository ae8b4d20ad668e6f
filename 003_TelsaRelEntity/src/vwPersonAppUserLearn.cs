/*
 * A plain property bag linking an app user and a person to a learning item by LearnRef, with its
 * title and dates.
 */
using System;

namespace TelsaRel.Entity {
public class vwPersonAppUserLearn {
	
		public int PersonAppUserRef { get; set; }
		public int PersonRef { get; set; }
		public string UserName { get; set; }
		public int LearnRef { get; set; }
		public string Title { get; set; }
		public string Date { get; set; }
		public DateTime? CreateDate { get; set; }
	
	}

}
