/*
 * Declares the administrator data operations: sign-in, full listings of users, events, categories,
 * goings, comments, needy people and funds, and fetch, save or delete methods for each editable
 * model.
 */
using System.Collections.Generic;
using System.Web;

namespace final.Models
{
    public interface IadminRepository
    {
        user SignInVerification(string Email, string Password);
        List<user> AllUsers();
        List<Event> AllEvents();
        List<Category> AllCategorys();
        List<Gone> AllGoings();
        void BlockUser(int id);
        int DelNeedy(int Id);
        List<Comment> AllComments();
        List<Person> AllNeedy();
        List<Fund> AllTransection();
        /// <summary>
        /// EditNeedy and EditUser take an id and return a model, while the matching NEdit and UEdit
        /// take the whole changed model instead of an id.
        /// </summary>
        Person EditNeedy(int id);
        void NEdit(Person u);
        user EditUser(int id);
        void UEdit(user u);
        bool InsertCat(string category);
        Event getEvent(int Id);
        void UpateEvent(Event e);
        void DelEvent(Event c);
        Category getCategory(int Id);
        void UpateCategory(Category e);
        void DelCategory(Category c);

    }
}
