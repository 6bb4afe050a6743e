/*
 * Serves a signed-in member's pages: showing and editing the profile, adding a needy person, and
 * listing the donations they gave. Every action first calls signedin, which reads the session id
 * into the public id field and passes it to repo.profileId before any repository read, so
 * ProfileData and later calls refer to that member. A missing session, or an exception while
 * reading or saving, sends the browser to Home/signin.
 */
using final.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace final.Controllers
{
    public class userController : Controller
    {
        private IuserRepository repo;
        public int id;
        public userController(IuserRepository ur)
        {
            repo = ur;
        }
        /// <summary>
        /// Convert.ToInt16 turns a missing session value into 0, so a null session and an id of 0
        /// both count as signed out. In that case profileId is still called, with 0.
        /// </summary>
        private bool signedin()
        {
            id = Convert.ToInt16(Session["id"]);
            repo.profileId(id);
            return Session["id"] != null && id != 0;
        }
        public ActionResult welcome()
        {
            return View();
        }
        public ActionResult profiledis()
        {
            if (signedin())
            {
                try
                {
                    user u = repo.ProfileData();
                    return View(u);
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
        public ActionResult UpdateProfile()
        {
            if (signedin())
            {
                return View(repo.ProfileData());
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
        }
        [HttpPost]
        public ActionResult UpdateProfile(user u)
        {
            // The posted Id must equal the id read from the session. A form that carries another
            // member's Id is redirected to signin and is not saved.
            if (signedin() && u.Id == id)
            {
                try
                {
                    repo.UpdateProfile(u);
                    return RedirectToAction("profiledis");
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
        public ActionResult AddNeedy()
        {
            if (signedin())
            {
                return View();
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
        }
        [HttpPost]
        public ActionResult AddNeedy(string name, string country, string city, string area, string description)
        {
            if (signedin())
            {
                try
                {
                    repo.AddNeedy(name, country, city, area, description);
                    return RedirectToAction("profiledis");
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
        public ActionResult givendonation()
        {
            if (signedin())
            {
                // Here id is the value signedin has just read from the session.
                List<Fund> f = repo.GivenDonations(id);
                return View(f);
            }
            else
            {
                return RedirectToAction("signin", "Home");
            }
        }
    }
}
