/*
 * Entity pairing Uid with Eid in one row; AllGoings lists them.
 */
namespace final.Models
{
    public class Gone
    {
        public int Id { get; set; }
        public int Uid { get; set; }
        public int Eid { get; set; }
    }
}
