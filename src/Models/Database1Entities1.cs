/*
 * Entity Framework context exposing the seven model sets as tables; each adminRepository runs all
 * its queries and saves through its own instance.
 */
using System.Data.Entity;

namespace final.Models
{
    public class Database1Entities1 : DbContext
    {
        // The database and its schema come from App_Data/schema.sql: EF creates nothing.
        static Database1Entities1()
        {
            Database.SetInitializer<Database1Entities1>(null);
        }

        /// <summary>
        /// The name= form needs a connection string called Database1Entities1 in the config file,
        /// and EF throws if it is absent.
        /// </summary>
        public Database1Entities1()
            : base("name=Database1Entities1")
        {
        }

        public DbSet<user> users { get; set; }
        public DbSet<Person> People { get; set; }
        public DbSet<Event> Events { get; set; }
        public DbSet<Category> Categories { get; set; }
        public DbSet<Fund> Funds { get; set; }
        public DbSet<Gone> Gones { get; set; }
        public DbSet<Comment> Comments { get; set; }
    }
}
