/*
 * Serves the public site pages and the account flow for members whose type is "USER" or "NGO",
 * passing every data read and write to the injected IHomeRepository. The signed-in identity lives
 * in Session["id"]. Each controller instance copies it into the id field when it is constructed,
 * and actions check that copy, the session entry, or both. Sign-in stores the matched user's Id in
 * the session and redirects by type to the user or ngo controller's profile action, while Logout
 * clears it. Most actions wrap their work in try/catch and send any exception back to Index.
 */
using final.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace final.Controllers
{
    public class HomeController : Controller
    {
        private IHomeRepository repo;
        /// <summary>
        /// This is read once per controller instance from the current request's session.
        /// Convert.ToInt32 turns a missing (null) entry into 0, so 0 means nobody is signed in.
        /// Assigning this field later inside an action changes only this instance, not the session.
        /// </summary>
        public int id = Convert.ToInt32(System.Web.HttpContext.Current.Session["id"]);
        public HomeController(IHomeRepository hm)
        {
            repo = hm;
        }
        public ActionResult Index()
        {
            try
            {
                // The int is boxed and goes to the View(object) overload as the model, so the view
                // receives 0 for anonymous visitors.
                return View(id);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
            
        }
       
        
        public ActionResult ProfileCheck()
        {
            try
            {
                user u = repo.profileCheck(id);
                // Both a repository match for the cached id and a live session entry are required.
                // A matched user whose type is neither "USER" nor "NGO" falls through to signin.
                if (u != null && Session["id"] != null)
                {
                    if (u.type == "USER")
                    {
                        return RedirectToAction("profiledis", "user", new { id = id });
                    }
                    else if (u.type == "NGO")
                    {
                        // The ngo profile action loads data only when the session id equals the Id
                        // it is given, so the record's own Id is passed here.
                        return RedirectToAction("ngoprofile", "ngo", new { id = u.Id });
                    }
                    else
                    {
                        return RedirectToAction("signin");
                    }
                }
                else
                {
                    return RedirectToAction("signin");
                }
            }
            catch(Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult signin_verification(string Email, string Password)
        {
           
            try
            {
                // Credentials are checked only when nobody is signed in yet. A request that
                // already carries a session skips straight to the signin redirect below.
                if (Session["id"] == null)
                {
                    user u = repo.verifylogin(Email, Password);
                    if (u != null)
                    {
                        if (u.type == "USER")
                        {
                            Session["id"] = u.Id;
                            // Convert.ToInt16 accepts Ids from -32768 to 32767. A larger Id throws
                            // OverflowException, and the catch redirects to Index with
                            // Session["id"] already written.
                            id = Convert.ToInt16(Session["id"]);
                            return RedirectToAction("profiledis", "user", new { id = id });
                        }
                        else if (u.type == "NGO")
                        {
                            Session["id"] = u.Id;
                            id = Convert.ToInt16(Session["id"]);
                            return RedirectToAction("ngoprofile", "ngo", new { id = u.Id });
                        }
                    }
                }
                // This is reached for an existing session, for credentials that match no user, and
                // for a matched user whose type is neither USER nor NGO.
                return RedirectToAction("signin");
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        
        public ActionResult ContactUs()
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
        public ActionResult submitcomment(string Name, string Email, string Comment, string Subject)
        {
            try
            {
                repo.commentsubmission(Name, Email, Comment, Subject);
                return RedirectToAction("Index");
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult about()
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
        public ActionResult location()
        {
            try
            {
                List<Person> list = repo.AllCountry();
                return View(list);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult signin()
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
        public ActionResult signup()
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
        /// <summary>
        /// Email is read from the request's combined collection (query string, form, cookies,
        /// server variables), and the repository's bool is returned as JSON. AllowGet is needed
        /// because MVC refuses to send a JsonResult in reply to a GET request by default.
        /// </summary>
        public JsonResult CheckEmail()
        {

            string Email = Request["Email"];
            bool checkavd = repo.CheckEmail(Email);
            return Json(checkavd, JsonRequestBehavior.AllowGet);
        }
        [HttpPost]
        public ActionResult adduser(string name, string Email, string Description, string Password,string type)
        {
            try
            {
                // This default picture name is what reaches useradd when the form carries no
                // files.
                string filename = "1.jpg";
                // Every uploaded file is saved to disk, but filename is overwritten on each pass,
                // so only the last file's name is passed to useradd.
                for (int fileid = 0; fileid < Request.Files.Count; fileid++)
                {
                    HttpPostedFileBase file = Request.Files[fileid];
                    // The "N" format gives 32 hex digits with no hyphens, so an upload named
                    // me.png is stored as <32 hex digits>_me.png. GetFileName strips any
                    // client-side path first, so the file lands directly in ~/Files.
                    filename = Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(file.FileName);
                    file.SaveAs(Server.MapPath("~/Files/" + filename));
                    
                }
                int i = repo.useradd(name, Email, Description, Password, type,filename);
                    // A return value of 1 from useradd leads to the user controller's welcome
                    // page; any other value sends the visitor back to signup.
                    if (i == 1)
                    {
                    
                        return RedirectToAction("welcome","user");
                    }
                    else
                    {
                        return RedirectToAction("signup");
                    }
                
                
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult funds()
        {
            try
            {
                List<user> user = repo.AllUsers();
                return View(user);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        /// <summary>
        /// For anonymous callers (id 0) this returns the string "login". For signed-in callers it
        /// returns whatever string IsNgo produces, for the page script to act on.
        /// </summary>
        public JsonResult addfundtotabel1()
        {
            if (id == 0)
            {
                return Json("login" , JsonRequestBehavior.AllowGet);
            }
            else
            {
                if (id != 0)
                {
                    string i= repo.IsNgo();
                    return Json(i,JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json("login", JsonRequestBehavior.AllowGet);
                }
              
            }
            
        }
        public ActionResult addfundtotabel(int nid, string Ammount,string card)
        {
            try
            {
                // Only signed-in accounts may donate, and an IsNgo result of "NGO" is turned away
                // before checkeitherlogin runs.
                if(id!=0)
                {
                    string i = repo.IsNgo();
                    if(i.Equals("NGO"))
                    {
                        // Redirect takes a URL, not an action name, so "funds" is resolved
                        // relative to the current request path.
                        return Redirect("funds");
                    }
                    else
                    {
                        // The target nid, the Ammount and card strings as posted, and the donor id
                        // are passed through. A result of 1 leads to the user controller's
                        // givendonation page, and anything else falls through to funds.
                        int variable = repo.checkeitherlogin(nid, Ammount,card,id);
                        if (variable == 1)
                        {
                            return RedirectToAction("givendonation", "user");
                        }
                    }
                    return Redirect("funds");
                }
                return Redirect("funds");
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult details(string Country, string City, string Area)
        {
            try
            {
                List<Person> per = repo.PersonDetails(Country, City, Area);
                return View(per);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult Invalidemail()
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
        public ActionResult Logout()
        {
            try
            {
                // Both the session entry and this instance's copy are cleared, so the id passed on
                // the redirect is always 0.
                Session["id"] = null;
                id = 0;
                return RedirectToAction("Index", new { id = id });
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult countryDetails()
        {
            try
            {
                string Country= Request["Country"];
                List<Person> p = repo.CountryDetails(Country);
                return View(p);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult cityDetails(String Country, String City)
        {
            try
            {
                // Country carries both parts as "country,city". For example, "Pakistan,Lahore"
                // gives arr[0] "Pakistan" and arr[1] "Lahore". A value with no comma makes arr[1]
                // throw IndexOutOfRangeException, and a null value throws on Split; both end in
                // the redirect to Index.
                string[] arr = Country.Split(',');
                List<Person> p = repo.CityDetails(arr[0],arr[1]);
                return View(p);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult Eventss()
        {
            try
            {
                List<Category> ct = repo.Eventss();
                return View(ct);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult EventSelected(int Cid)
        {
            try
            {
                // The category's events are loaded first, so anonymous visitors still see this
                // list. For a signed-in account, an EventSelected2 result of 0 redirects to
                // UserEvents for the same category instead.
                List<Event> k = repo.EventSelected(Cid);
                if (id!=0)
                {
                    int ck = repo.EventSelected2(id);
                    if (ck == 0 && Session["id"] != null && id != 0)
                    {
                        return RedirectToAction("UserEvents", new { Cid = Cid });
                    }
                }
                return View(k);

            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult UserEvents(int Cid)
        {
            // Both the session entry and the cached id must be present, otherwise the request goes
            // to Index before the repository is touched.
            if (Session["id"] != null && id != 0)
            {
                try
                {
                    List<Event> k = repo.UserEvent(Cid);
                    return View(k);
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
        /// The Event is model-bound from the request and handed to the repository. The redirect
        /// reuses the bound Cid, so the posted form must include Cid for UserEvents to reopen the
        /// same category.
        /// </summary>
        public ActionResult GoingSelected(Event u)
        {
            if (Session["id"] != null && id != 0)
            {
                try
                {
                    repo.GoingSelected(u);
                    return RedirectToAction("UserEvents", new { Cid = u.Cid });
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
        public ActionResult TopUsers()
        {
            try
            {
                List<user> l = repo.topusers();
                return View(l);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
        public ActionResult TopNgos()
        {
            try
            {
                List<user> use = repo.TopNgo();
                return View(use);
            }
            catch (Exception ex)
            {
                return RedirectToAction("Index");
            }
        }
   
    }
}
