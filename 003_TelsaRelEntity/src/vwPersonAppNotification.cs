/*
 * A plain property bag for a message addressed to a person, with that person's code and name, a
 * shown flag and the show and creation timestamps.
 */
using System;

namespace TelsaRel.Entity {
public class vwPersonAppNotification {
	
		public int Code { get; set; }
		public string Name { get; set; }
		public int Id { get; set; }
		public int PersonRef { get; set; }
		public string Msg { get; set; }
		public byte? IsShowed { get; set; }
		public DateTime? ShowDateTime { get; set; }
		public DateTime? CreationDateTime { get; set; }
	
	}

}
