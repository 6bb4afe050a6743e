using System.Threading.Tasks;
using Xunit;

public class WebTests
{
    // W1: the home page comes back through HomeController and its Razor view.
    [Fact]
    public async Task HomePageShowsNobodySignedIn()
    {
        string page = await new Site().Page("");
        Assert.Contains("<h2>Welcome</h2>", page);
        Assert.Contains("Nobody is signed in", page);
    }
}
