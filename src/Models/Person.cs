/*
 * Entity for one row of the People set, which adminRepository lists, loads, updates and deletes by
 * Id.
 */
namespace final.Models
{
    public class Person
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Doner_id { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public string Area { get; set; }
        public string Description { get; set; }
    }
}
