/*
 * Holds a bare Id and Name pair, with no table or row-mapping code.
 */
namespace TelsaRel.Entity {
public class SearchItem {
	
		public int Id { get; set; }
		public string Name { get; set; }
	
	}

}
