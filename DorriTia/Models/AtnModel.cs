/*
 * Holds one title string, with no further state or behavior.
 */
namespace DorriTia.Models
{
    public class AtnModel
    {
        public string Title { get; set; }
    }

}
