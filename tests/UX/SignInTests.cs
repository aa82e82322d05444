using Xunit;

namespace TORSADEX.HR.HRIS.UX.Tests
{
    // The program's start: the site opens on the sign-in page, the licence refuses sign-in, and behind the
    // licence the main index opens with its menu.
    public class SignInTests
    {
        [Fact]
        public void SiteOpensOnSignIn_LicenceRefusesSignIn()
        {
            Site site = new Site();
            site.Get("");
            Assert.EndsWith("/login/Login.aspx", site.Url.AbsolutePath);
            site.PostBack("btnSignIn", "txtLogin", "uxtester", "txtPassword", "secret");
            Assert.Contains("licence", site.Text("lblMessage"));
            Assert.EndsWith("/login/Login.aspx", site.Url.AbsolutePath);
        }

        [Fact]
        public void SignedIn_MainIndexOpensWithItsMenu()
        {
            Site site = Site.SignedIn();
            Assert.Contains("href=\"/pers/DashBoardPersonal.aspx?M=5&amp;S=0\"", site.Html);
            Assert.Contains("href=\"/Ess/EssDashBoard.aspx?M=7&amp;S=0\"", site.Html);
        }

        [Fact]
        public void WrongPassword_IsRefused()
        {
            Site site = Site.SignedIn();
            site.Get("tests/TestSignIn.aspx");
            site.PostBack("btnSignIn", "txtLogin", "uxtester", "txtPassword", "wrong");
            Assert.EndsWith("/tests/TestSignIn.aspx", site.Url.AbsolutePath);
        }
    }
}
