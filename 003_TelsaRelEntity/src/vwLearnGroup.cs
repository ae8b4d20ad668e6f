/*
 * A plain property bag for a learning group: its title, image link, creator and modifier
 * references, timestamps and an optional sort order.
 */
using System;

namespace TelsaRel.Entity {
public class vwLearnGroup {
	
		public int Id { get; set; }
		public string Title { get; set; }
		public string ImageLink { get; set; }
		public DateTime? CreationDate { get; set; }
		public DateTime? ModifiedDate { get; set; }
		public int? CreatorRef { get; set; }
		public int? ModifierRef { get; set; }
		public int? SortOrder { get; set; }
	
	}

}
