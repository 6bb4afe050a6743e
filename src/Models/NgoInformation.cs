/*
 * Reads and writes an NGO user's profile, funds and events through one Entity Framework context,
 * keyed by an id read from the session "id" value when the repository is created. profiledata
 * replaces that id with the given profile's Id, so getfunds and SaveEvent called afterwards work
 * for that profile instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.Entity;

namespace final.Models
{
    public class NgoRepository:INgoRepository
    {
        Database1Entities1 ed = new Database1Entities1();
        /// <summary>
        /// Convert.ToInt32 turns a missing session value (null) into 0, so without a session id the
        /// repository starts with id 0.
        /// </summary>
        public int id = Convert.ToInt32(HttpContext.Current.Session["id"]);

        public user profiledata(user p)
        {
            try
            {
                // Overwrites the shared id field, which later getfunds and SaveEvent calls depend
                // on.
                id = p.Id;
              
                return ed.users.First(x => x.Id == id);
            }
            catch (Exception)
            {
                // First throws when no user matches; this catch turns that into a null result.
                return null;
            }
        }
        public void updating(user u)
        {
            
            // Marking the entity Modified makes SaveChanges write every mapped column, so u must
            // carry all current values, not only the changed ones.
            ed.Entry(u).State = System.Data.Entity.EntityState.Modified;
            ed.SaveChanges();
        }

        public List<Fund> getfunds()
        {
            List<Fund> s = new List<Fund>();
            try
            {
                // Loads every Fund row and filters in memory by the shared id; if reading fails,
                // the funds collected so far are returned.
                foreach (var f in ed.Funds)
                {
                    if (f.Ngo_id == id)
                    {
                        s.Add(f);
                    }
                }
            }
            catch (Exception)
            {
                return s;
            }
            return s;
        }
        /// <summary>
        /// The parameter shadows the field, so this checks the id passed in: 1 if any fund has that
        /// Ngo_id, otherwise 0.
        /// </summary>
        public int  checkifnull(int id)
        {
            List<Fund> s = new List<Fund>();
            try
            {
                foreach (var f in ed.Funds)
                {
                    if (f.Ngo_id == id)
                    {
                        s.Add(f);
                    }
                }
            }
            catch (Exception)
            {
                
            }
            if (s.Count > 0)
            {
              return 1;
            }
            else
                return 0;
        }

        public List<Category> GetCat()
        {
            return ed.Categories.ToList();
        }


        public int SaveEvent( int Cid, string g, string Description)
        {
            Event e = new Event();
            e.Cid = Cid;
            // Throws if no user has the shared id, before the event is added.
            user u = ed.users.First(x => x.Id == id);
            e.Nname = u.name;
            e.Nid = id;
            e.Description = Description;
            e.Datte = g;
            e.Going = 0;
            ed.Events.Add(e);
            ed.SaveChanges();
            // Returns the largest event Id after saving, e.g. with events 4 and 9 stored, 9.
            return ed.Events.Select(x => x.Id).Max();
        }

        public int GetCategory(int eid)
        {
            Event e = ed.Events.First(x => x.Id == eid);
            return e.Cid;
        }
    }
}
