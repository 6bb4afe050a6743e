using System.Threading.Tasks;
using Xunit;

// The controllers keep the signed-in id in static fields (one user at a time): each test logs out.
public class AccountTests
{
    // W2, W3: sign up and sign in as a USER and as an NGO; a wrong password and a taken e-mail go back.
    [Fact]
    public async Task SignUpAndSignInLandOnTheirProfiles()
    {
        var user = new Site();
        Assert.Equal("/user/welcome", await user.SignUp("Ann", "ann@acc.test", "USER"));
        Assert.Equal("/Home/signup", await user.SignUp("Ann again", "ann@acc.test", "USER"));
        Assert.Equal("false", await user.Page("Home/CheckEmail?Email=ann@acc.test"));
        Assert.Equal("/Home/signin", await user.SignIn("ann@acc.test", "wrong"));
        string profile = await user.SignIn("ann@acc.test");
        Assert.StartsWith("/user/profiledis", profile);
        Assert.Contains("<h2>Ann</h2>", await user.Page(profile));
        await user.Get("Home/Logout");

        var ngo = new Site();
        await ngo.SignUp("Helpers", "help@acc.test", "NGO");
        string ngoProfile = await ngo.SignIn("help@acc.test");
        Assert.StartsWith("/ngo/ngoprofile", ngoProfile);
        Assert.Contains("<h2>Helpers</h2>", await ngo.Page(ngoProfile));
        await ngo.Get("Home/Logout");
    }

    // W9: the user's edited profile shows after saving.
    [Fact]
    public async Task ProfileEditShowsAfterSaving()
    {
        var user = new Site();
        await user.SignUp("Bob", "bob@acc.test", "USER");
        await user.SignIn("bob@acc.test");
        string form = await user.Page("user/UpdateProfile");
        string id = Site.Match(form, "name=\"Id\" type=\"hidden\" value=\"(\\d+)\"");
        await user.Post("user/UpdateProfile", "Id", id, "type", "USER", "FileName", "1.jpg", "Block", "FINE",
            "name", "Bobby", "Email", "bob@acc.test", "Description", "changed", "Password", "pw");
        string profile = await user.Page("user/profiledis");
        Assert.Contains("<h2>Bobby</h2>", profile);
        Assert.Contains("changed", profile);
        await user.Get("Home/Logout");
    }

    // W4, A5: a comment sent through ContactUs shows on the admin's commenttabel.
    [Fact]
    public async Task ContactCommentReachesTheAdmin()
    {
        await new Site().Post("Home/submitcomment", "Name", "Zed", "Email", "zed@acc.test", "Subject", "Hello", "Comment", "Nice site");
        var admin = new Site();
        Assert.Equal("/admin/deletion", await admin.AdminSignIn());
        Assert.Contains("<td>Zed</td><td>zed@acc.test</td><td>Hello</td><td>Nice site</td>", await admin.Page("admin/commenttabel"));
        await admin.Get("admin/logout");
    }

    // A2: a user the admin blocks can no longer sign in.
    [Fact]
    public async Task BlockedUserCannotSignIn()
    {
        var user = new Site();
        await user.SignUp("Eve", "eve@acc.test", "USER");
        var admin = new Site();
        await admin.AdminSignIn();
        string users = await admin.Page("admin/tabels");
        string id = Site.Match(users, "<td>(\\d+)</td><td>Eve</td>");
        await admin.Get("admin/BlockUser/" + id);
        await admin.Get("admin/logout");
        Assert.Equal("/Home/signin", await user.SignIn("eve@acc.test"));
    }

    // Admin pages send a visitor who is not signed in back to admin/Index; a wrong password too.
    [Fact]
    public async Task AdminPagesNeedTheAdmin()
    {
        var visitor = new Site();
        Assert.Equal("/admin", Site.Location(await visitor.Get("admin/deletion")));
        Assert.Equal("/admin", Site.Location(await visitor.Post("admin/signin_verification", "Email", "admin@final.local", "Password", "bad")));
    }
}
