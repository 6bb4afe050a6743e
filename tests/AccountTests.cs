using System.Threading.Tasks;
using Xunit;

public class AccountTests
{
    // Sign up and sign in as a USER and as an NGO; a wrong password and a taken e-mail go back;
    // a visitor opening that NGO profile address is sent to sign in.
    [Fact]
    public async Task SignUpAndSignInLandOnTheirProfiles()
    {
        var user = new Site();
        Assert.Equal("/user/welcome", await user.SignUp("Ann", "ann@acc.test", "USER", "Ann's picture"));
        // The same e-mail signed up twice goes back to signup, and CheckEmail then answers the
        // text false for that address.
        Assert.Equal("/Home/signup", await user.SignUp("Ann again", "ann@acc.test", "USER"));
        Assert.Equal("false", await user.Page("Home/CheckEmail?Email=ann@acc.test"));
        Assert.Equal("/Home/signin", await user.SignIn("ann@acc.test", "wrong"));
        string profile = await user.SignIn("ann@acc.test");
        Assert.StartsWith("/user/profiledis", profile);
        Assert.Contains("<h2>Ann</h2>", await user.Page(profile));

        var ngo = new Site();
        await ngo.SignUp("Helpers", "help@acc.test", "NGO", "Helpers' picture");
        string ngoProfile = await ngo.SignIn("help@acc.test");
        Assert.StartsWith("/ngo/ngoprofile", ngoProfile);
        Assert.Contains("<h2>Helpers</h2>", await ngo.Page(ngoProfile));
        // A new Site has no cookies, so it stands for a visitor who is not signed in.
        Assert.Equal("/Home/signin", Site.Location(await new Site().Get(ngoProfile)));

        // Both pictures were sent as me.jpg: each profile keeps its own.
        Assert.Equal("Ann's picture", await user.Page(Site.Match(await user.Page(profile), "<img src=\"/([^\"]+)\"")));
        Assert.Equal("Helpers' picture", await ngo.Page(Site.Match(await ngo.Page(ngoProfile), "<img src=\"/([^\"]+)\"")));
        await user.Get("Home/Logout");
        await ngo.Get("Home/Logout");
    }

    // The user's edited profile shows after saving.
    [Fact]
    public async Task ProfileEditShowsAfterSaving()
    {
        var user = new Site();
        await user.SignUp("Bob", "bob@acc.test", "USER");
        await user.SignIn("bob@acc.test");
        string form = await user.Page("user/UpdateProfile");
        // The hidden Id is read from the form rather than assumed, because ids depend on what
        // other tests have added.
        string id = Site.Match(form, "name=\"Id\" type=\"hidden\" value=\"(\\d+)\"");
        await user.Post("user/UpdateProfile", "Id", id, "type", "USER", "FileName", "1.jpg", "Block", "FINE",
            "name", "Bobby", "Email", "bob@acc.test", "Description", "changed", "Password", "pw");
        string profile = await user.Page("user/profiledis");
        Assert.Contains("<h2>Bobby</h2>", profile);
        Assert.Contains("changed", profile);
        await user.Get("Home/Logout");
    }

    // A comment sent through ContactUs shows on the admin's commenttabel.
    [Fact]
    public async Task ContactCommentReachesTheAdmin()
    {
        await new Site().Post("Home/submitcomment", "Name", "Zed", "Email", "zed@acc.test", "Subject", "Hello", "Comment", "Nice site");
        var admin = new Site();
        Assert.Equal("/admin/deletion", await admin.AdminSignIn());
        Assert.Contains("<td>Zed</td><td>zed@acc.test</td><td>Hello</td><td>Nice site</td>", await admin.Page("admin/commenttabel"));
        await admin.Get("admin/logout");
    }

    // A user the admin blocks can no longer sign in; a link to BlockUser blocks nobody.
    [Fact]
    public async Task BlockedUserCannotSignIn()
    {
        var user = new Site();
        await user.SignUp("Eve", "eve@acc.test", "USER");
        var admin = new Site();
        await admin.AdminSignIn();
        string users = await admin.Page("admin/tabels");
        string id = Site.Match(users, "<td>(\\d+)</td><td>Eve</td>");
        // A plain GET to BlockUser must leave Eve able to sign in. Only the AdminPost below,
        // carrying the token, blocks her.
        await admin.Get("admin/BlockUser/" + id);
        Assert.StartsWith("/user/profiledis", await user.SignIn("eve@acc.test"));
        await user.Get("Home/Logout");
        await admin.AdminPost("admin/BlockUser/" + id);
        await admin.Get("admin/logout");
        Assert.Equal("/Home/signin", await user.SignIn("eve@acc.test"));
    }

    // Admin pages send a visitor who is not signed in back to admin/Index, a wrong password too, and a USER
    // while the admin is signed in elsewhere.
    [Fact]
    public async Task AdminPagesNeedTheAdmin()
    {
        var visitor = new Site();
        Assert.Equal("/admin", Site.Location(await visitor.Get("admin/deletion")));
        Assert.Equal("/admin", Site.Location(await visitor.Post("admin/signin_verification", "Email", "admin@final.local", "Password", "bad")));
        var admin = new Site();
        await admin.AdminSignIn();
        await visitor.SignUp("Uma", "uma@acc.test", "USER");
        await visitor.SignIn("uma@acc.test");
        // The admin is signed in on another Site, so this USER's session still counts as no admin.
        Assert.Equal("/admin", Site.Location(await visitor.Get("admin/tabels")));
        await visitor.Get("Home/Logout");
        await admin.Get("admin/logout");
    }
}
