using System.Threading.Tasks;
using Xunit;

public class WebTests
{
    // The home page comes back through HomeController and its Razor view, for each visitor's own session.
    [Fact]
    public async Task HomePageShowsNobodySignedIn()
    {
        var user = new Site();
        await user.SignUp("Hal", "hal@web.test", "USER");
        await user.SignIn("hal@web.test");
        // A new Site shares no cookies with Hal, so his sign-in must not show here.
        string page = await new Site().Page("");
        Assert.Contains("<h2>Welcome</h2>", page);
        Assert.Contains("Nobody is signed in", page);
        await user.Get("Home/Logout");
    }
}
