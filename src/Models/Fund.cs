/*
 * Entity for one row of the Funds set; AllTransection lists them, Ammount as whole numbers.
 */
namespace final.Models
{
    public class Fund
    {
        public int Id { get; set; }
        public int User_id { get; set; }
        public int Ngo_id { get; set; }
        public int Ammount { get; set; }
        public string card { get; set; }
    }
}
