/*
 * Holds one stored comment's name, email, subject and text; adminRepository lists them all.
 */
namespace final.Models
{
    public class Comment
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Comment1 { get; set; }
        public string Subject { get; set; }
    }
}
