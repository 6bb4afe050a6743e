/*
 * Serves an ordinary user's profile, needy-person entries and donation history through one Entity
 * Framework context. profileId must be called first to set the id that ProfileData and AddNeedy
 * use; until then the id is 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace final.Models
{
    public class userRepository:IuserRepository
    {
        Database1Entities1 ed = new Database1Entities1();
        public int id;

        public void profileId(int i)
        {
            id = i;
        }

        public user ProfileData()
        {
            try
            {
                // First throws when no user matches; the catch returns null instead.
                return ed.users.First(x => x.Id == id);
            }
            catch (Exception)
            {
                return null;
            }

        }
        public void UpdateProfile(user u)
        {
            // All columns of u are written, so it must hold complete current values.
            ed.Entry(u).State = System.Data.Entity.EntityState.Modified;
            ed.SaveChanges();
        }

        public void AddNeedy(string name, string country, string city, string area, string description)
        {
            Person p = new Person();

            p.Name = name;
            // Links the new person to the donor id set earlier by profileId.
            p.Doner_id = id;
            p.Country = country;
            p.City = city;
            p.Area = area;
            p.Description = description;
            ed.People.Add(p);
            ed.SaveChanges();
        }

        /// <summary>
        /// The parameter shadows the field, so this works for any user: it reads every Fund row and
        /// keeps those whose User_id matches, giving an empty list when none do.
        /// </summary>
        public List<Fund> GivenDonations(int id)
        {
            var query = from d in ed.Funds select d;
            List<Fund> s = new List<Fund>();

            foreach (Fund k in query)
            {
                {
                    if (k.User_id == id)
                    {
                        s.Add(k);
                    }
                }
            }
            return s;
        }
    }
}
