/*
 * Plain data holder pairing a title string with a description string, both settable.
 */
namespace DrariNo.Models
{
    public class SampleItem
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }
}
