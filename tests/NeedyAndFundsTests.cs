/*
 * Checks needy-person and donation flows end to end. A user's needy entry is found through the
 * country, city and area pages, then edited and deleted by the admin. A USER's gift shows for the
 * giver, the NGO, the admin and in both rankings. Gifts from a visitor or from an NGO are refused.
 */
using System.Threading.Tasks;
using Xunit;

public class NeedyAndFundsTests
{
    // A needy person added by a user is found place by place, then edited and deleted by the admin.
    [Fact]
    public async Task NeedyPersonIsFoundByPlaceAndManagedByTheAdmin()
    {
        var user = new Site();
        await user.SignUp("Nia", "nia@needy.test", "USER");
        await user.SignIn("nia@needy.test");
        // The entry is posted while the user is signed in. The user then logs out, so the pages
        // that follow are read as a visitor.
        await user.Post("user/AddNeedy", "name", "Old Sam", "country", "Testland", "city", "Ville", "area", "Old Town", "description", "needs food");
        await user.Get("Home/Logout");

        var visitor = new Site();
        Assert.Contains("countryDetails?Country=Testland", await visitor.Page("Home/location"));
        // The country page links to each city with country and city joined by a comma, written %2C
        // in the address.
        Assert.Contains("cityDetails?Country=Testland%2CVille", await visitor.Page("Home/countryDetails?Country=Testland"));
        Assert.Contains("details?Country=Testland&amp;City=Ville&amp;Area=Old%20Town", await visitor.Page("Home/cityDetails?Country=Testland%2CVille"));
        Assert.Contains("<td>Old Sam</td><td>Testland</td><td>Ville</td><td>Old Town</td><td>needs food</td>",
            await visitor.Page("Home/details?Country=Testland&City=Ville&Area=Old%20Town"));

        var admin = new Site();
        await admin.AdminSignIn();
        // The id comes from the Edit link in the row just before the closing table tag, which is
        // the table's last row.
        string id = Site.Match(await admin.Page("admin/needytabel"), "editneedy/(\\d+)\">Edit</a> <form action=\"/admin/delneedy/\\d+\".*</td>\\s*</tr>\\s*</table>");
        Assert.Contains("value=\"Old Sam\"", await admin.Page("admin/editneedy/" + id));
        await admin.AdminPost("admin/nedit", "Id", id, "Name", "Old Sam", "Doner_id", "0", "Country", "Testland", "City", "Ville", "Area", "Old Town", "Description", "needs rice");
        Assert.Contains("<td>needs rice</td>", await admin.Page("admin/needytabel"));
        // The first delete redirects to needytabel. Deleting the same id a second time redirects
        // to admin/deletion instead.
        Assert.Equal("/admin/needytabel", Site.Location(await admin.AdminPost("admin/delneedy/" + id)));
        Assert.DoesNotContain("Old Sam", await admin.Page("admin/needytabel"));
        Assert.Equal("/admin/deletion", Site.Location(await admin.AdminPost("admin/delneedy/" + id)));
        await admin.Get("admin/logout");
    }

    // A USER's gift shows for the giver, the NGO and the admin, and tops both rankings.
    [Fact]
    public async Task GiftShowsEverywhereAndTopsTheRankings()
    {
        var ngo = new Site();
        await ngo.SignUp("Gift NGO", "ngo@funds.test", "NGO");
        await ngo.Get(await ngo.SignIn("ngo@funds.test"));
        // An NGO that has no funds yet is redirected from getfunds to noFunds.
        Assert.Equal("/ngo/noFunds", Site.Location(await ngo.Get("ngo/getfunds")));
        await ngo.Get("Home/Logout");
        // The NGO's id is read from the public funds page, from the nid field that follows its
        // bold name.
        string nid = Site.Match(await new Site().Page("Home/funds"), "<b>Gift NGO</b>.*name=\"nid\" value=\"(\\d+)\"");

        var user = new Site();
        await user.SignUp("Giver", "giver@funds.test", "USER");
        await user.SignIn("giver@funds.test");
        // addfundtotabel1 answers with the signed-in account's type as a JSON string. It is "USER"
        // here; the refusal test expects "login" for a visitor and "NGO" for an NGO.
        Assert.Equal("\"USER\"", await user.Page("Home/addfundtotabel1"));
        // A gift of 5000 redirects to givendonation, which then lists a row with the NGO id and
        // the amount.
        Assert.Equal("/user/givendonation", Site.Location(await user.Post("Home/addfundtotabel", "nid", nid, "Ammount", "5000", "card", "4111")));
        Assert.Contains("<td>" + nid + "</td><td>5000</td>", await user.Page("user/givendonation"));
        // Only the first item of each ranking is checked, so this giver and this NGO must come
        // first.
        Assert.Contains("<li>Giver</li>", Site.Match(await user.Page("Home/TopUsers"), "<ol>\\s*(<li>[^<]*</li>)"));
        Assert.Contains("<li>Gift NGO</li>", Site.Match(await user.Page("Home/TopNgos"), "<ol>\\s*(<li>[^<]*</li>)"));
        await user.Get("Home/Logout");

        await ngo.Get(await ngo.SignIn("ngo@funds.test"));
        Assert.Contains("<td>" + nid + "</td><td>5000</td>", await ngo.Page("ngo/getfunds"));
        await ngo.Get("Home/Logout");

        var admin = new Site();
        await admin.AdminSignIn();
        Assert.Contains("<td>" + nid + "</td><td>5000</td>", await admin.Page("admin/transectiontabel"));
        await admin.Get("admin/logout");
    }

    // A gift from nobody signed in, or from an NGO, goes back to funds and records nothing.
    [Fact]
    public async Task GiftFromAnNgoOrNobodyIsRefused()
    {
        var visitor = new Site();
        Assert.Equal("\"login\"", await visitor.Page("Home/addfundtotabel1"));
        // Both refused gifts redirect to Home/funds. The admin's transaction table is then
        // searched for 777 to show that nothing was recorded.
        Assert.Equal("/Home/funds", Site.Location(await visitor.Post("Home/addfundtotabel", "nid", "1", "Ammount", "777", "card", "1")));

        var ngo = new Site();
        await ngo.SignUp("Taker", "taker@funds.test", "NGO");
        await ngo.SignIn("taker@funds.test");
        Assert.Equal("\"NGO\"", await ngo.Page("Home/addfundtotabel1"));
        Assert.Equal("/Home/funds", Site.Location(await ngo.Post("Home/addfundtotabel", "nid", "1", "Ammount", "777", "card", "1")));
        await ngo.Get("Home/Logout");

        var admin = new Site();
        await admin.AdminSignIn();
        Assert.DoesNotContain("<td>777</td>", await admin.Page("admin/transectiontabel"));
        await admin.Get("admin/logout");
    }
}
