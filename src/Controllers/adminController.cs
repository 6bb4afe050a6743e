/*
 * Runs the administrator back office: sign-in, followed by list, edit, block, insert and delete
 * pages for users, needy people, comments, transactions, events, categories and attendance
 * records, all through the injected IadminRepository. The id property is stored in
 * Session["admin"], and every guarded action requires id to be non-zero and Session["Id"] to be
 * non-null. ASP.NET session keys are case-insensitive, so Session["Id"] reads the same entry that
 * sign-in writes as Session["id"]. Index, signin_verification and logout are the only actions
 * without that guard. Actions that change stored data accept POST only, require an anti-forgery
 * token, and then redirect to a list page or back to deletion.
 */
using final.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace final.Controllers
{
    public class adminController : Controller
    {
      

        public IadminRepository repo;
        /// <summary>
        /// Reading converts a missing Session["admin"] entry to 0, and writing stores the value
        /// there. Unlike the id field in the other controllers, this value therefore carries over
        /// between requests.
        /// </summary>
        public int id { get { return Convert.ToInt32(Session["admin"]); } set { Session["admin"] = value; } }
        public adminController(IadminRepository ar)
        {
            repo = ar;
        }
        public ActionResult Index()
        {

            return View();

        }
        public ActionResult signin_verification(string Email,string Password)
        {
            // A null result returns to the login page. Otherwise the matched user's Id is written
            // to both Session["admin"] (through id) and Session["id"], and the check below sends
            // the admin to deletion.
            user u=repo.SignInVerification(Email, Password);
            if (u == null)
            {
                return RedirectToAction("Index");
            }
            id = u.Id;
            Session["id"] = u.Id;
            // An account whose Id is 0 fails this check and returns to Index even though its
            // credentials matched.
            if (id!=0 &&Session["Id"]!=null)
            {
                if(u!=null)
                {
                    id = u.Id;
                    Session["id"] = u.Id;
                    return RedirectToAction("deletion");
                }
                else
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
              
                return RedirectToAction("Index");
            }
        }
        public ActionResult deletion()
        {
            // This is the landing page after sign-in. It shows the user list that AllUsers
            // returns.
            if (id != 0 && Session["Id"] != null)
            {
                List<user> u = repo.AllUsers();
                return View(u);
            }
            else
            {
                return RedirectToAction("Index");
            }
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult BlockUser(int id)
        {
            // The parameter id is the account to block and hides the session-backed property, so
            // the guard must read this.id explicitly.
            if(this.id!=0 && Session["Id"]!=null)
            {
                try
                {
                    repo.BlockUser(id);
                    repo.AllUsers();
                    return RedirectToAction("tabels");
                }
                catch (Exception ex)
                {
                    // A repository failure still lands on the users table rather than on Index.
                    return RedirectToAction("tabels");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult delneedy(int Id)
        {
            if(id!=0 && Session["Id"]!=null)
            {
                int i = repo.DelNeedy(Id);
                // A DelNeedy result of 0 sends the admin to the deletion page; any other value
                // returns to the needy table.
                if(i==0)
                {
                    return RedirectToAction("deletion");
                }
                else
                {
                    return RedirectToAction("needytabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            

        }
        public ActionResult tabels()
        {
            // All of the table pages follow this same pattern: check the guard, fetch a list,
            // render it, and send any repository exception to Index.
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<user> tab = repo.AllUsers();
                    return View(tab);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
           
        }
        public ActionResult commenttabel()
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<Comment> comments = repo.AllComments();
                    return View(comments);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
           
        }
        public ActionResult needytabel()
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<Person> per = repo.AllNeedy();
                    return View(per);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
           
        }
        public ActionResult transectiontabel()
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<Fund> funds = repo.AllTransection();
                    return View(funds);

                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
            
        }
        /// <summary>
        /// Here id is the record requested in the route or query string, while this.id is the
        /// admin's session marker.
        /// </summary>
        public ActionResult editneedy(int id)
        {
            if (this.id != 0 && Session["Id"] != null)
            {
                try
                {
                    Person p = repo.EditNeedy(id);
                    return View(p);
                }
                catch (Exception ex)
                {
                    // Lookup failures go back to the needy table so the admin can pick another
                    // record.
                    return RedirectToAction("needytabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult nedit(Person p)
        {
            // The Person is model-bound from the form. Success and failure both return to the
            // needy table, so a failed save shows no message.
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    repo.NEdit(p);
                    return RedirectToAction("needytabel");

                }
                catch (Exception ex)
                {
                    return RedirectToAction("needytabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
           
        }
        public ActionResult edituser(user u)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    // Because id is session-backed, this line overwrites Session["admin"] with the
                    // edited account's Id before loading it. Later guards pass only while that Id
                    // is non-zero.
                    id = u.Id;
                    user u1 = repo.EditUser(id);
                    return View(u1);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("tabels");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult uedit(user p)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    repo.UEdit(p);
                    return RedirectToAction("tabels");

                }
                catch (Exception ex)
                {
                    return RedirectToAction("tabels");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult InsertCategory(string category)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    bool b = repo.InsertCat(category);
                    // When InsertCat returns true the admin goes back to deletion. When it returns
                    // false, the Error view is rendered directly instead of redirecting.
                    if (b == true)
                    {
                        return RedirectToAction("deletion");
                    }
                    else
                    {
                        return View("Error");
                    }
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
           
        }
        public ActionResult Error()
        {
            // The Error page is also guarded, so anonymous requests for it are redirected to
            // Index.
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    return View();

                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult uAdd(user u)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    u.type = "ADMIN";
                    u.FileName = "1.jpg";
                    u.Block = "FINE";
                    // The insert goes through a new Database1Entities1 context instead of the
                    // repository. SaveChanges commits it, and any exception redirects to Index.
                    Database1Entities1 db = new Database1Entities1();
                    db.users.Add(u);
                    db.SaveChanges();
                    return RedirectToAction("deletion");

                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }

        /// <summary>
        /// Id is the event to edit; the lowercase id in the guard is the session-backed admin
        /// marker.
        /// </summary>
        public ActionResult EditEvent(int Id)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    Event k = repo.getEvent(Id);
                    return View(k);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Eventtabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult updateEvent(Event e)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    // Both a successful update and a failed one return to the event table.
                    repo.UpateEvent(e);
                    return RedirectToAction("Eventtabel");
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Eventtabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DelEvent(int id)
        {
            if (this.id != 0 && Session["Id"] != null)
            {
                try
                {
                    // The event is looked up by id and the entity itself is passed to DelEvent. An
                    // exception from either call lands on the event table through the catch.
                    Event g = repo.getEvent(id);
                    repo.DelEvent(g);
                    return RedirectToAction("Eventtabel");
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Eventtabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }
        public ActionResult Eventtabel()
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<Event> e = repo.AllEvents();
                    return View(e);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }
        public ActionResult Categorytabel()
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<Category> cs = repo.AllCategorys();
                    return View(cs);

                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }
        public ActionResult Goingtabel()
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    List<Gone> gon = repo.AllGoings();
                    return View(gon);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Index");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }
            
        }
        /// <summary>
        /// Id selects the category to edit. A failed lookup returns to the category table.
        /// </summary>
        public ActionResult EditCategory(int Id)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    Category c = repo.getCategory(Id);
                    return View(c);
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Categorytabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }

        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult updateCategory(Category e)
        {
            if (id != 0 && Session["Id"] != null)
            {
                try
                {
                    // Both a successful update and a failed one return to the category table.
                    repo.UpateCategory(e);
                    return RedirectToAction("Categorytabel");
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Categorytabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }

        }
        [HttpPost, ValidateAntiForgeryToken]
        public ActionResult DelCategory(int id)
        {
            if (this.id != 0 && Session["Id"] != null)
            {
                try
                {
                    // The same lookup-then-delete order as DelEvent applies: the Category entity
                    // is fetched first, then handed to DelCategory.
                    Category g = repo.getCategory(id);
                    repo.DelCategory(g);
                    return RedirectToAction("Categorytabel");
                }
                catch (Exception ex)
                {
                    return RedirectToAction("Categorytabel");
                }
            }
            else
            {
                return RedirectToAction("Index");
            }

        }

        public ActionResult logout()
        {
            // Session["id"] is cleared and id writes 0 into Session["admin"]. The guard then fails
            // on both values, so every guarded admin page redirects to Index until the next
            // sign-in.
            Session["id"] = null;
            id = 0;
            return RedirectToAction("Index");
        }

    }
}
