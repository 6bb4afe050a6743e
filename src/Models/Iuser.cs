/*
 * Declares the user-side data operations: profile access and update, adding a needy person by
 * location, and listing donations for an id.
 */
using System.Collections.Generic;
using System.Web;

namespace final.Models
{
    public interface IuserRepository
    {
        /// <summary>
        /// Takes no argument, so the profile returned is not chosen by this call's inputs.
        /// </summary>
        user ProfileData();
        void profileId(int i);
        void UpdateProfile(user u);
        void AddNeedy(string name, string country, string city, string area, string description);
        List<Fund> GivenDonations(int id);
    }
}
