/*
 * A plain property bag for one learning item, carrying its group's title and sort order beside its
 * own links, authors, dates and visit count.
 */
using System;

namespace TelsaRel.Entity {
public class vwLearn {
	
		public string GroupTitle { get; set; }
		public int Id { get; set; }
		public int LearnGroupRef { get; set; }
		public string Title { get; set; }
		public string Desc { get; set; }
		public string ImageLink { get; set; }
		public string VideoLink { get; set; }
		public int? CreatorRef { get; set; }
		public int? ModifierRef { get; set; }
		public DateTime? CreationDate { get; set; }
		public DateTime? ModifiedDate { get; set; }
		/// <summary>
		/// Visit and both sort orders are nullable and read as null when absent.
		/// </summary>
		public int? Visit { get; set; }
		public int? GroupSortOrder { get; set; }
		public int? SortOrder { get; set; }
	
	}

}
