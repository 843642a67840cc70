/*
 * Home page model holding a single phone number.
 */
namespace ElreVio.Models.Home
{
    public class IndexModel
    {
        public string Phone { get; set; }
    }
}
