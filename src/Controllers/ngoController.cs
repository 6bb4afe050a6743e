/*
 * Serves the pages that Home sends "NGO" accounts to: the profile, profile updates, the funds
 * view, and event creation with photo uploads, all backed by the injected INgoRepository. Like
 * HomeController, it copies Session["id"] into the id field when the instance is built, and its
 * actions check that value and the session entry. Missing sign-ins and exceptions mostly redirect
 * to Home's signin page.
 */
using final.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace final.Controllers
{
    public class ngoController : Controller
    {
        private INgoRepository repo;
        /// <summary>
        /// This is a snapshot of the session taken at construction; a missing entry becomes 0.
        /// </summary>
        public int id = Convert.ToInt32(System.Web.HttpContext.Current.Session["id"]);
        public ngoController(INgoRepository nr)
        {
            repo = nr;
        }
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult ngoprofile(user p)
        {
            try
            {
                // The profile loads only when the session id equals the Id bound from the request.
                // A mismatch or an anonymous visit yields null.
                user data = Convert.ToInt32(Session["id"]) == p.Id ? repo.profiledata(p) : null;
                if (data != null)
                {
                    Session["id"] = data.Id;
                    id = data.Id;
                    return View(data);
                }
                else
                {
                    // A signed-in visitor asking for another account's profile is sent to signup,
                    // and an anonymous visitor to signin.
                    if (Session["id"] != null)
                    {
                        return RedirectToAction("signup", "Home");
                    }
                    else
                    {
                        return RedirectToAction("signin", "Home");
                    }
                }
            }
            catch (Exception ex)
            {
                return RedirectToAction("signin", "Home");
            }
        }
        public ActionResult updateprofile(user u)
        {
            // The session id is re-read, and the update is allowed only on the account's own
            // record. Convert.ToInt16 handles Ids up to 32767; a larger value throws
            // OverflowException here, outside the try block.
            id = Convert.ToInt16(Session["id"]);
            if (Session["id"] != null && id != 0 && u.Id == id)
            {
                try
                {
                    repo.updating(u);
                    return RedirectToAction("ngoprofile", new { id = u.Id });
                }
                catch (Exception ex)
                {
                    return RedirectToAction("signin", "Home");
                }
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }

        }
        public ActionResult getfunds()
        {
            
            if (Session["id"] != null && id != 0)
            {
                try
                {
                    int check = repo.checkifnull(Convert.ToInt16(Session["id"]));
                    // A checkifnull result of 1 shows the funds list; any other value goes to the
                    // noFunds page.
                    if (check == 1)
                    {
                        List<Fund> f = repo.getfunds();
                        return View(f);
                    }
                    else
                    {
                        return RedirectToAction("noFunds");
                    }
                }
                catch (Exception ex)
                {
                    return RedirectToAction("signin", "Home");
                }
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
            
        }
        public ActionResult noFunds()
        {
            if (Session["id"] != null && id != 0)
            {
                try
                {
                    return View();
                }
                catch (Exception ex)
                {
                    return RedirectToAction("signin", "Home");
                }
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
            
        }
        public ActionResult EventInsertion()
        {
            if (Session["id"] != null && id != 0)
            {
                try
                {
                    
                        List<Category> cs = repo.GetCat();
                        return View(cs);
                    
                }
                catch (Exception ex)
                {
                    return RedirectToAction("signin", "Home");
                }
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
        }
        [HttpPost]
        public ActionResult EventSave(int Cid , DateTime Date, string Description)
        {
            if (Session["id"] != null && id != 0)
            {
                try
                {
                    // The "d" format produces the short date pattern of the current culture, so
                    // the stored text depends on the server's culture settings.
                    string date = Date.ToString("d");
                    int EventKey = repo.SaveEvent(Cid, date, Description);
                    // Files are named by event key and position, so event 12 gives 12_0.jpg,
                    // 12_1.jpg and 12_2.jpg. The break after index 2 limits the upload to three
                    // files, and each one is stored with a .jpg name whatever its real type.
                    for (int fileid = 0; fileid < Request.Files.Count; fileid++)
                    {
                        HttpPostedFileBase file = Request.Files[fileid];
                        file.SaveAs(Server.MapPath("~/Files/" + EventKey + "_" + fileid+".jpg"));
                        if (fileid == 2)
                        {
                            break;
                        }
                    }
                   // The new event's category is looked up from its key, so the redirect opens
                   // Home's EventSelected list for that category.
                   int cId= repo.GetCategory(EventKey);
                    return RedirectToAction("EventSelected", "Home", new {Cid=cId});
                }
                catch (Exception ex)
                {
                    return RedirectToAction("signin", "Home");
                }
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
        }
    }
}
