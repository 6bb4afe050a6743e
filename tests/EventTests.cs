/*
 * Checks category and event management end to end against the running site. The admin adds,
 * renames and deletes a category. An NGO posts an event with a picture, a USER joins it, and the
 * admin edits and deletes it. Each Site is its own browser session, so several members can be
 * signed in at the same time.
 */
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

public class EventTests
{
    /// <summary>
    /// Posts the new name with the admin's anti-forgery token, then reads the category's id from
    /// the admin table row whose name matches.
    /// </summary>
    private static async Task<string> AddCategory(Site admin, string name)
    {
        await admin.AdminPost("admin/InsertCategory", "category", name);
        return Site.Match(await admin.Page("admin/Categorytabel"), "<td>(\\d+)</td><td>" + name + "</td>");
    }

    // A category the admin adds shows on Eventss, is renamed and deleted; an empty or taken name gives the Error view.
    [Fact]
    public async Task CategoryIsAddedRenamedAndDeleted()
    {
        var admin = new Site();
        await admin.AdminSignIn();
        string id = await AddCategory(admin, "Tree planting");
        Assert.Contains(">Tree planting</a>", await admin.Page("Home/Eventss"));
        Assert.Contains("<h2>Error</h2>", await (await admin.AdminPost("admin/InsertCategory", "category", "")).Content.ReadAsStringAsync());
        Assert.Contains("<h2>Error</h2>", await (await admin.AdminPost("admin/InsertCategory", "category", "Tree planting")).Content.ReadAsStringAsync());
        Assert.Contains("value=\"Tree planting\"", await admin.Page("admin/EditCategory/" + id));
        await admin.AdminPost("admin/updateCategory", "Id", id, "Name", "Forest day");
        Assert.Contains(">Forest day</a>", await admin.Page("Home/Eventss"));
        await admin.AdminPost("admin/DelCategory/" + id);
        Assert.DoesNotContain("Forest day", await admin.Page("Home/Eventss"));
        await admin.Get("admin/logout");
    }

    // An NGO's event with a picture shows under its category, while another NGO is signed in;
    // a USER going raises its count and shows on Goingtabel under that USER; the admin's edit and delete show.
    [Fact]
    public async Task EventIsPostedJoinedEditedAndDeleted()
    {
        var admin = new Site();
        await admin.AdminSignIn();
        string cid = await AddCategory(admin, "Beach day");

        var ngo = new Site();
        await ngo.SignUp("Shore NGO", "shore@events.test", "NGO");
        // SignIn returns the redirect target, which is then opened as this NGO. The second NGO
        // signs in as well, so the event has to be credited to the NGO that actually posts it.
        await ngo.Get(await ngo.SignIn("shore@events.test"));
        var other = new Site();
        await other.SignUp("Inland NGO", "inland@events.test", "NGO");
        await other.Get(await other.SignIn("inland@events.test"));
        Assert.Contains(">Beach day</option>", await ngo.Page("ngo/EventInsertion"));
        // A multipart form with the category id, the date, the description, and the bytes of
        // src/Files/1.jpg sent under the file name shore.jpg.
        var form = new MultipartFormDataContent
        {
            { new StringContent(cid), "Cid" }, { new StringContent("2026-12-24"), "Date" }, { new StringContent("Clean the shore"), "Description" },
            { new ByteArrayContent(File.ReadAllBytes(Path.Combine(Site.Root, "src/Files/1.jpg"))), "picture1", "shore.jpg" },
        };
        var saved = await ngo.Client.PostAsync("ngo/EventSave", form);
        // Saving redirects to that category's event list.
        Assert.Equal("/Home/EventSelected?Cid=" + cid, Site.Location(saved));
        await ngo.Get("Home/Logout");
        await other.Get("Home/Logout");

        var visitor = new Site();
        string events = await visitor.Page("Home/EventSelected?Cid=" + cid);
        Assert.Matches("<h3>Shore NGO, [^<]*2026</h3>", events);
        Assert.Contains("<p>Going: 0</p>", events);
        // The event id is taken from the name of its saved picture, Files/{id}_0.jpg, and that
        // file must be served as image/jpeg.
        string id = Site.Match(events, "<img src=\"/Files/(\\d+)_0.jpg\"");
        Assert.Equal("image/jpeg", (await visitor.Get("Files/" + id + "_0.jpg")).Content.Headers.ContentType.MediaType);

        var user = new Site();
        await user.SignUp("Walker", "walker@events.test", "USER");
        // The user's id is the run of digits at the end of the profile address that SignIn
        // returns.
        string uid = Site.Match(await user.SignIn("walker@events.test"), "(\\d+)$");
        await other.SignIn("inland@events.test");
        // A signed-in USER who opens the visitors' event list is redirected to UserEvents for the
        // same category.
        Assert.Equal("/Home/UserEvents?Cid=" + cid, Site.Location(await user.Get("Home/EventSelected?Cid=" + cid)));
        await user.Post("Home/GoingSelected", "Id", id, "Cid", cid);
        Assert.Contains("<p>Going: 1</p>", await user.Page("Home/UserEvents?Cid=" + cid));
        await user.Get("Home/Logout");
        await other.Get("Home/Logout");

        // Goingtabel must have a row that pairs this user's id with the event id.
        Assert.Matches("<td>" + uid + "</td><td>" + id + "</td>", await admin.Page("admin/Goingtabel"));
        Assert.Contains("value=\"Clean the shore\"", await admin.Page("admin/EditEvent/" + id));
        // The whole event is posted back with a new description and Going kept at 1, and the event
        // table then shows both.
        await admin.AdminPost("admin/updateEvent", "Id", id, "Cid", cid, "Nid", "0", "Nname", "Shore NGO", "Description", "Clean the bay", "Datte", "12/24/2026", "Going", "1");
        Assert.Contains("<td>Clean the bay</td><td>1</td>", await admin.Page("admin/Eventtabel"));
        await admin.AdminPost("admin/DelEvent/" + id);
        Assert.DoesNotContain("Clean the bay", await admin.Page("admin/Eventtabel"));
        await admin.Get("admin/logout");
    }
}
