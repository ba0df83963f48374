/*
 * One post row, filled column by column in WebForm1 and exposed as a DbSet by Entities.
 */
namespace WebApplication3
{
    public class VallaliaPost
    {
        public int PostId { get; set; }
        public string Title { get; set; }
        public string ImgUrl { get; set; }
        public string Conclude { get; set; }
        public string PostUrl { get; set; }
    }
}
