/*
 * Data access over the Database1Entities1 context for the home pages: sign-in and sign-up checks,
 * contact comments, donations, needy-person lookups by place, events and attendance, and donor
 * rankings. Each instance opens its own context and reads the session id when it is constructed,
 * so it needs a current HttpContext with a session. verifylogin changes that id field and
 * GoingSelected reads it. Every write calls SaveChanges straight away.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace final.Models
{
    public class HomeRepository : IHomeRepository
    {
        Database1Entities1 ed = new Database1Entities1();
        /// <summary>
        /// Convert.ToInt32 gives 0 when the session holds no id, so a visitor starts as 0.
        /// </summary>
        public int id = Convert.ToInt32(HttpContext.Current.Session["id"]);

        public user verifylogin(string Email, string Password)
        {
            user u = ed.users.FirstOrDefault(x => x.Email == Email && x.Password == Password);
            // A blocked account returns the same null as a wrong password, so callers cannot tell
            // the two apart.
            if (u == null || u.Block == "BLOCK")
            {
                return null;
            }
            // The signed-in id is stored on this instance only; the session is not written here.
            id = u.Id;
            return u;
        }

        public void commentsubmission(string Name, string Email, string Comment, string Subject)
        {
            Comment c = new Comment();
            c.Name = Name;
            c.Email = Email;
            c.Comment1 = Comment;
            c.Subject = Subject;
            ed.Comments.Add(c);
            ed.SaveChanges();
        }

        public int useradd(string name, string Email, string Description, string Password, string type, string FileName)
        {
            // Returns 0 when the e-mail is already taken. Otherwise it saves the new account with
            // Block set to FINE and returns 1.
            if (!CheckEmail(Email))
            {
                return 0;
            }
            user u = new user();
            u.name = name;
            u.Email = Email;
            u.Description = Description;
            u.Password = Password;
            u.type = type;
            u.FileName = FileName;
            u.Block = "FINE";
            ed.users.Add(u);
            ed.SaveChanges();
            return 1;
        }

        public int checkeitherlogin(int nid, string Ammount, string card, int idd)
        {
            Fund f = new Fund();
            f.Ngo_id = nid;
            f.User_id = idd;
            // Convert.ToInt32 throws on a non-numeric or overflowing amount such as "abc", before
            // anything is added. Otherwise the method returns 1.
            f.Ammount = Convert.ToInt32(Ammount);
            f.card = card;
            ed.Funds.Add(f);
            ed.SaveChanges();
            return 1;
        }

        public List<user> Allmials()
        {
            return ed.users.ToList();
        }

        public user profileCheck(int idd)
        {
            return ed.users.FirstOrDefault(x => x.Id == idd);
        }

        public List<Person> CityDetails(string Country, string City)
        {
            return ed.People.Where(x => x.Country == Country && x.City == City).ToList();
        }

        public List<Person> CountryDetails(string Country)
        {
            return ed.People.Where(x => x.Country == Country).ToList();
        }

        public List<Person> PersonDetails(string Country, string City, string Area)
        {
            return ed.People.Where(x => x.Country == Country && x.City == City && x.Area == Area).ToList();
        }

        public List<user> AllUsers()
        {
            return ed.users.ToList();
        }

        public List<Person> AllCountry()
        {
            // Loads every person into memory and keeps the first person of each country, giving
            // one row per distinct country.
            return ed.People.ToList().GroupBy(x => x.Country).Select(g => g.First()).ToList();
        }

        public void GoingSelected(Event e)
        {
            // First throws when no event has that Id. The attendance row records this instance's
            // id, which is 0 for a visitor.
            Event ev = ed.Events.First(x => x.Id == e.Id);
            ev.Going = ev.Going + 1;
            Gone g = new Gone();
            g.Uid = id;
            g.Eid = ev.Id;
            ed.Gones.Add(g);
            ed.SaveChanges();
        }

        public List<Category> Eventss()
        {
            return ed.Categories.ToList();
        }

        public List<Event> EventSelected(int Cid)
        {
            return ed.Events.Where(x => x.Cid == Cid).ToList();
        }

        public int EventSelected2(int idd)
        {
            user u = profileCheck(idd);
            // Returns 0 only for an existing USER account; an NGO, any other type or an unknown id
            // returns 1.
            if (u != null && u.type == "USER")
            {
                return 0;
            }
            return 1;
        }

        public List<Event> UserEvent(int Cid)
        {
            return EventSelected(Cid);
        }

        public bool CheckEmail(string Email)
        {
            return !ed.users.Any(x => x.Email == Email);
        }

        public List<user> topusers()
        {
            List<Fund> f = ed.Funds.ToList();
            // Both rankings load every fund and sort the accounts in memory by their summed
            // Ammount, highest first. An account with no funds sums to 0. For example, a giver
            // with 5000 ranks above one with 300.
            return ed.users.Where(x => x.type == "USER").ToList()
                .OrderByDescending(u => f.Where(k => k.User_id == u.Id).Sum(k => k.Ammount)).ToList();
        }

        public List<user> TopNgo()
        {
            List<Fund> f = ed.Funds.ToList();
            return ed.users.Where(x => x.type == "NGO").ToList()
                .OrderByDescending(u => f.Where(k => k.Ngo_id == u.Id).Sum(k => k.Ammount)).ToList();
        }

        public string IsNgo()
        {
            return profileCheck(id).type;
        }
    }
}
