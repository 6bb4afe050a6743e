/*
 * Entity for one row of the Events set, which adminRepository lists, loads by Id, updates and
 * deletes.
 */
namespace final.Models
{
    public class Event
    {
        public int Id { get; set; }
        public int Cid { get; set; }
        public int Nid { get; set; }
        public string Nname { get; set; }
        public string Description { get; set; }
        public string Datte { get; set; }
        public int Going { get; set; }
    }
}
