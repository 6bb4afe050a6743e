/*
 * Declares the home-side data operations: login and sign-up checks, comment submission, lookups of
 * users, people, categories and events, and ranking lists. Every result comes back as a user,
 * Person, Event or Category model, a list of them, or a plain int, bool or string.
 */
using System.Collections.Generic;
using System.Web;

namespace final.Models
{
    public interface IHomeRepository
    {
        user verifylogin(string Email, string Password);
        void commentsubmission(string Name, string Email, string Comment, string Subject);
        int useradd(string name, string Email, string Description, string Password, string type, string FileName);
        int checkeitherlogin(int nid, string Ammount, string card, int idd);
        List<user> Allmials();
        user profileCheck(int idd);
        /// <summary>
        /// CountryDetails, CityDetails and PersonDetails query people by location, each taking one
        /// more location argument than the last: country, then city, then area.
        /// </summary>
        List<Person> CityDetails(string Country, string City);
        List<Person> CountryDetails(string Country);
        List<Person> PersonDetails(string Country, string City, string Area);
        List<user> AllUsers();
        List<Person> AllCountry();
        void GoingSelected(Event e);
        List<Category> Eventss();
        List<Event> EventSelected(int Cid);
        int EventSelected2(int idd);
        List<Event> UserEvent(int Cid);
        bool CheckEmail(string Email);
        List<user> topusers();
        List<user> TopNgo();
        string IsNgo();
    }
}
