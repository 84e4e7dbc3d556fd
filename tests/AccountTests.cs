/*
 * Exercises the account panel, the ruby sync, the profile avatar and the classic targets end to
 * end. Each test gets its own server from startServer and a Title scene loaded in the constructor.
 * It drives the game through run commands and reads results back from UI texts, sprites and static
 * state. account and device are shared with BattleTests through a static import, so a test can
 * switch to a fresh device and log back in. Dispose stops the optional HttpListener, then the
 * server, then the base cleanup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AccountTests : GameTest
{
    /// <summary>
    /// A field initializer runs before the constructor body, so the server is up before Title
    /// loads.
    /// </summary>
    readonly WebApplication app = startServer();
    HttpListener web;

    public AccountTests() { Engine.load("Title"); }

    public override void Dispose()
    {
        // web is only set by the avatar test, hence the null check.
        web?.Stop();
        app.StopAsync().Wait();
        base.Dispose();
    }

    internal static string L(string key) { return Lang.instance.getText(key); }

    /// <summary>
    /// Gives null when the image has no sprite, so an assertion then compares against null.
    /// </summary>
    static string sprite(string name) { return find<Image>(name).sprite?.name; }

    // Fills the account panel, presses METHOD and lets the reply come.
    internal static void account(string method, string name, string pass = "secret", string mail = "me@x.org")
    {
        // The defaults pass the client's checks, and serverRuby relies on the password being
        // "secret".
        run("click TitleCanvasHandler ClickShowAccountPanel", "type AccountGUI usernameInput " + name, "type AccountGUI passwordInput " + pass,
            "type AccountGUI emailInput " + mail, "click AccountGUI " + method, "wait 0.1");
    }

    // A new device on the title.
    internal static void device()
    {
        // Reset comes first so Title is built on an empty engine, as a device with nothing from
        // the previous steps.
        Engine.reset();
        Engine.load("Title");
    }

    static int serverRuby(string name)
    {
        // Logs in straight over HTTP, outside the game, and reads data.user_data.total_ruby from
        // the reply; it only works for accounts whose password is "secret".
        var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["username"] = name, ["user_pass"] = "secret" });
        return SimpleJSON.JSON.Parse(new HttpClient().PostAsync(Scenes.apiURL + "login/1", form).Result.Content.ReadAsStringAsync().Result)["data"]["user_data"]["total_ruby"].AsInt;
    }

    [Fact]
    public void RegisterLogoutLoginAndGoogleLoginThroughTheAccountPanel()
    {
        account("ClickRegister", "alice1");
        Assert.True(AccountManager.isLogined && active("infoBox") && !active("loginBox"));
        Assert.Equal("alice1", text("infoUsernameTxt"));
        Assert.Equal("alice1", text("profile usernameTxt"));
        run("click AccountGUI ClickLogout");
        Assert.False(AccountManager.isLogined || active("infoBox"));
        Assert.Equal(L("guest_name"), text("profile usernameTxt"));
        account("ClickLogin", "alice1", "wrong1");
        Assert.Equal("Wrong username or password", text("messageTxt"));
        Assert.False(AccountManager.isLogined);
        account("ClickLogin", "alice1");
        // A login, unlike a register, also opens restorePanel, which asks whether server or local
        // data wins.
        Assert.True(AccountManager.isLogined && active("infoBox") && active("restorePanel"));
        Assert.Equal("alice1", text("profile usernameTxt"));
        // The arguments are the Google id, the name and the avatar, given as a resource index here
        // and as a URL in the profile test.
        run("click AccountGUI ClickLogout", "click AccountManager loginOrRegisterGoogle g7 Gina 0", "wait 0.1");
        Assert.Equal(Config.GOOGLE, AccountManager.accountType);
        Assert.Equal("Gina", text("infoUsernameTxt"));
        run("click AccountGUI ClickLogout");
        Assert.Equal(Config.GUEST, AccountManager.accountType);
    }

    [Fact]
    public void BadInputIsRefusedBeforeSendingAndFailedRepliesAreShown()
    {
        // Each tuple breaks one rule: a 4-letter name, a 4-letter password, an address with no
        // local part, and a domain with no dot. An empty key selects the email message; otherwise,
        // for example, "username" gives L("username_must_5").
        foreach (var (n, p, m, key) in new[] { ("alic", "secret", "a@x.org", "username"), ("alice1", "pass", "a@x.org", "password"),
            ("alice1", "secret", "@x.org", ""), ("alice1", "secret", "a.b@xorg", "") }) {
            account("ClickRegister", n, p, m);
            Assert.Equal(L(key == "" ? "invalid_email_address" : key + "_must_5"), text("messageTxt"));
        }
        Assert.False(AccountManager.isLogined);
        account("ClickRegister", "alice1");
        run("click AccountGUI ClickLogout");
        account("ClickRegister", "alice1");
        Assert.Equal("Username already exists", text("messageTxt"));
        string url = AccountManager.instance.apiURL;
        // Nothing listens on port 1 of the loopback, so the request fails as a network error; the
        // assertion checks that the failure replaces the sending text.
        AccountManager.instance.apiURL = "http://127.0.0.1:1/";
        account("ClickLogin", "alice1");
        Assert.False(AccountManager.isLogined);
        Assert.NotEqual(L("sending_information"), text("messageTxt"));
        AccountManager.instance.apiURL = url;
        account("ClickLogin", "alice1");
        Assert.True(AccountManager.isLogined);
    }

    [Fact]
    public void LoginRestoresServerRubiesOrSavesLocalOnesAndFlaggedChangesAreSavedEvery30s()
    {
        account("ClickRegister", "alice1");
        // Times since registering are 5 s, 34 s and 35 s: the first flagged change is on the
        // server by 5 s, and the second arrives between 34 and 35 s.
        Config.setRuby(75);
        Config.isShouldUpdate = true;
        run("wait 5");
        Assert.Equal(75, serverRuby("alice1"));
        Assert.False(Config.isShouldUpdate);
        Config.setRuby(80);
        Config.isShouldUpdate = true;
        run("wait 29");
        Assert.Equal(75, serverRuby("alice1"));
        run("wait 1");
        Assert.Equal(80, serverRuby("alice1"));

        device();
        account("ClickLogin", "alice1");
        // Choosing the server copy replaces the device's rubies, here 0 on a fresh device, with
        // the 80 saved above.
        run("click AccountRestoreUI ClickUseServer");
        Assert.Equal(80, Config.getRuby());
        Assert.Equal("80", text("rubyTotalTxt"));
        Assert.False(active("restorePanel"));

        device();
        Config.setRuby(12);
        account("ClickLogin", "alice1");
        // Here the local 12 wins and is sent to the server, replacing its 80.
        run("click AccountRestoreUI ClickUserLocal", "wait 0.1");
        Assert.Equal(12, serverRuby("alice1"));
        Assert.Equal("Data saved", text("messageTxt"));
    }

    [Fact]
    public void ProfileShowsNameAndAvatarFromResourcesOrUrl()
    {
        Assert.Equal(L("guest_name"), text("profile usernameTxt"));
        Assert.Equal("avatar/0", sprite("profile avatar"));
        run("click AccountManager loginOrRegisterGoogle g1 Gina 12", "wait 0.1");
        Assert.Equal("Gina", text("profile usernameTxt"));
        Assert.Equal("avatar/12", sprite("profile avatar"));
        Assert.Equal("avatar/12", sprite("infoAvatar"));

        // Binding port 0 lets the system pick a free port, which is read and released for the
        // HttpListener.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        string url = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
        port.Stop();
        (web = new HttpListener { Prefixes = { url } }).Start();
        Task.Run(() => {
            // Serves a fixed short body for /a.png and 404 for any other path.
            for (var png = Encoding.ASCII.GetBytes("\0PNG" + new string('\0', 15) + "\b\0\0\0\b\0"); ;) {
                var c = web.GetContext();
                if (c.Request.Url.AbsolutePath != "/a.png") c.Response.StatusCode = 404;
                else c.Response.OutputStream.Write(png);
                c.Response.Close();
            }
        });
        run("click AccountGUI ClickLogout", "click AccountManager loginOrRegisterGoogle g2 Hugo " + url + "a.png", "wait 0.1");
        // The avatar sprite takes the texture's name, which DownloadHandlerTexture sets to the
        // URL, so the URL itself shows that the download was used.
        Assert.Equal(url + "a.png", sprite("profile avatar"));
        Assert.Equal(url + "a.png", sprite("infoAvatar"));
        // With the network off, the reloaded Title still shows the downloaded avatar, so it is not
        // fetched again.
        run("network off", "scene Title");
        Assert.Equal(url + "a.png", sprite("profile avatar"));
        // A 404 avatar falls back to avatar/0 while the name is still shown.
        run("network on", "click AccountGUI ClickLogout", "click AccountManager loginOrRegisterGoogle g3 Ida " + url + "none.png", "wait 0.1");
        Assert.Equal("Ida", text("profile usernameTxt"));
        Assert.Equal("avatar/0", sprite("profile avatar"));
        run("click AccountGUI ClickLogout");
    }

    [Fact]
    public void ClassicTargetFollowsTheFormulaThenItsLinearTail()
    {
        run("click AccountManager getClassicTarget 3");
        Assert.True(logged("= 2010"));
        // Expected targets for levels 1, 2 and 25 to 28, given side by side.
        Assert.Equal(new[] { 650, 1195, 88250, 95275, 105000, 110135 }, new[] { 1, 2, 25, 26, 27, 28 }.Select(AccountManager.instance.getClassicTarget));
    }
}
