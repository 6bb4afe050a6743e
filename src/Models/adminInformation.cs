/*
 * Reads and changes users, events, categories, people, comments, funds and Gone rows through one
 * Entity Framework context that each adminRepository creates and keeps, so all of one instance's
 * calls share its tracked entities. List methods load whole tables. The single-row lookups by Id
 * use First, so they throw when no row has that Id, while DelNeedy reports a missing row as 0.
 * Updates attach the given object as modified, deletes remove an entity the same context tracks,
 * and each is saved at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;

namespace final.Models
{
    public class adminRepository : IadminRepository
    {
        Database1Entities1 ed = new Database1Entities1();

        public user SignInVerification(string Email, string Password)
        {
            // Gives null unless one row matches Email, Password and a type of exactly ADMIN
            // together.
            return ed.users.FirstOrDefault(x => x.Email == Email && x.Password == Password && x.type == "ADMIN");
        }

        public List<user> AllUsers()
        {
            return ed.users.ToList();
        }

        public List<Event> AllEvents()
        {
            return ed.Events.ToList();
        }

        public List<Category> AllCategorys()
        {
            return ed.Categories.ToList();
        }

        public List<Gone> AllGoings()
        {
            return ed.Gones.ToList();
        }

        public void BlockUser(int id)
        {
            user u = ed.users.First(x => x.Id == id);
            u.Block = "BLOCK";
            ed.SaveChanges();
        }

        public int DelNeedy(int Id)
        {
            Person p = ed.People.FirstOrDefault(x => x.Id == Id);
            // A missing row gives 0 instead of an exception, and 1 means the row was deleted.
            if (p == null)
            {
                return 0;
            }
            ed.People.Remove(p);
            ed.SaveChanges();
            return 1;
        }

        public List<Comment> AllComments()
        {
            return ed.Comments.ToList();
        }

        public List<Person> AllNeedy()
        {
            return ed.People.ToList();
        }

        public List<Fund> AllTransection()
        {
            return ed.Funds.ToList();
        }

        public Person EditNeedy(int id)
        {
            return ed.People.First(x => x.Id == id);
        }

        public void NEdit(Person u)
        {
            // Marking the whole entity Modified makes SaveChanges write every column, so a
            // property left null on u overwrites the stored value.
            ed.Entry(u).State = EntityState.Modified;
            ed.SaveChanges();
        }

        public user EditUser(int id)
        {
            return ed.users.First(x => x.Id == id);
        }

        public void UEdit(user u)
        {
            ed.Entry(u).State = EntityState.Modified;
            ed.SaveChanges();
        }

        public bool InsertCat(string category)
        {
            // Blank names and existing names are refused with false; the Any runs as SQL, so
            // whether case counts depends on the database collation.
            if (string.IsNullOrWhiteSpace(category) || ed.Categories.Any(x => x.Name == category))
            {
                return false;
            }
            Category c = new Category();
            c.Name = category;
            ed.Categories.Add(c);
            ed.SaveChanges();
            return true;
        }

        public Event getEvent(int Id)
        {
            return ed.Events.First(x => x.Id == Id);
        }

        public void UpateEvent(Event e)
        {
            ed.Entry(e).State = EntityState.Modified;
            ed.SaveChanges();
        }

        public void DelEvent(Event c)
        {
            // c must be tracked by this context, as getEvent's result is; EF throws when Remove is
            // given an object it does not track.
            ed.Events.Remove(c);
            ed.SaveChanges();
        }

        public Category getCategory(int Id)
        {
            return ed.Categories.First(x => x.Id == Id);
        }

        public void UpateCategory(Category e)
        {
            ed.Entry(e).State = EntityState.Modified;
            ed.SaveChanges();
        }

        public void DelCategory(Category c)
        {
            ed.Categories.Remove(c);
            ed.SaveChanges();
        }
    }
}
