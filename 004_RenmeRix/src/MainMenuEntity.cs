namespace RenmeRix
{
    /// <summary>
    /// One entry of the main menu; the picture comes from ImageLink or, without one, from
    /// ImageResourceId.
    /// </summary>
    public class MainMenuEntity
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string ImageLink { get; set; }
        public int ImageResourceId { get; set; }
    }
}
