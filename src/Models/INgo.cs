/*
 * Declares the NGO-side data operations: reading and updating a profile, listing funds and
 * categories, and saving an event under a category id.
 */
using System.Collections.Generic;
using System.Web;

namespace final.Models
{
    public interface INgoRepository
    {
        user profiledata(user p );
        void updating(user u);
        List<Fund> getfunds();
        int checkifnull(int id);
        List<Category> GetCat();
        int SaveEvent(int Cid, string Date, string Description);
        int GetCategory(int eid);
    }
}
