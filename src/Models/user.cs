/*
 * Entity for one users row; adminRepository matches Email, Password and type at sign-in and sets
 * Block when blocking.
 */
namespace final.Models
{
    public class user
    {
        public int Id { get; set; }
        public string name { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public string Password { get; set; }
        public string type { get; set; }
        public string FileName { get; set; }
        public string Block { get; set; }
    }
}
