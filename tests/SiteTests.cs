/*
 * Drives the running site over HTTP and checks the status, headers and markup it sends back.
 * Clients do not follow redirects, so a test can read Response.Redirect targets from Location.
 * They do keep cookies, which lets the view switch persist across requests. PostBack imitates a
 * WebForms form post by replaying the page's hidden fields with chosen controls. The fallback test
 * edits the shared Web.config and restores it in finally. It then waits for the site to answer
 * normally again before the next test runs.
 */
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

// Talks HTTP to the site that start.sh serves, with the GetSession stand-in behind it.
public class SiteTests
{
    const string ApiUrl = "http://localhost:8080/rm/api/VALRELINEducacional";

    static HttpClient NewClient() =>
        new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8000/") };

    /// <summary>Loads the page, then posts it back with its hidden fields and the given controls of MainContent.</summary>
    static async Task<HttpResponseMessage> PostBack(HttpClient client, string path, params (string Control, string Value)[] fields)
    {
        string page = await client.GetStringAsync(path);
        // The pattern expects the attribute order type, name, id, value as WebForms renders hidden
        // fields such as __VIEWSTATE. Values are HTML-decoded because FormUrlEncodedContent
        // encodes them again.
        var form = Regex.Matches(page, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .Select(m => KeyValuePair.Create(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
        // Controls inside the master's MainContent placeholder post under ctl00$MainContent$Name.
        // Sending a button's name with any value such as "x" counts as clicking it.
        form.AddRange(fields.Select(f => KeyValuePair.Create("ctl00$MainContent$" + f.Control, f.Value)));
        return await client.PostAsync(path, new FormUrlEncodedContent(form));
    }

    [Fact]
    public async Task HomeButtonsOpenTheTestPages()
    {
        using HttpClient client = NewClient();
        // Each PostBack does a fresh GET, so the two clicks use separate view state. An empty path
        // hits the site root.
        HttpResponseMessage first = await PostBack(client, "", ("Button1", "x"));
        HttpResponseMessage second = await PostBack(client, "", ("Button2", "x"));
        Assert.Equal("/TesteIntegracao.aspx", first.Headers.Location?.OriginalString);
        Assert.Equal("/TesteURLExterna.aspx", second.Headers.Location?.OriginalString);
    }

    /// <summary>
    /// Expected strings are raw HTML: the first case checks that the branch name comes out
    /// HTML-encoded, and the blank-key case checks that whitespace alone counts as missing.
    /// </summary>
    [Theory]
    [InlineData(ApiUrl, "chave-maria", "<li>Filial: 2 - Unidade &lt;Centro&gt; &amp; Norte</li>")]
    [InlineData(ApiUrl, "chave-pedro", "<li>Email: </li>")]
    [InlineData(ApiUrl, "nao-existe", "Contexto não encontrado")]
    [InlineData(ApiUrl, " ", "Preencha a Session Key.")]
    [InlineData("", "chave-maria", "Preencha a URL.")]
    public async Task IntegrationPageShowsTheContextOrTheError(string url, string key, string expected)
    {
        using HttpClient client = NewClient();
        // The path has no .aspx, so it goes through the extensionless route.
        HttpResponseMessage response = await PostBack(client, "TesteIntegracao", ("txtURL", url), ("txtKey", key), ("BtnContexto", "x"));
        Assert.Contains(expected, await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task ClearEmptiesTheKey()
    {
        using HttpClient client = NewClient();
        HttpResponseMessage response = await PostBack(client, "TesteIntegracao.aspx", ("txtURL", ApiUrl), ("txtKey", "chave-maria"), ("BtnClear", "x"));
        string page = await response.Content.ReadAsStringAsync();
        Assert.Contains(ApiUrl, page);
        // Clearing must drop the key while the posted URL stays in the box.
        Assert.DoesNotContain("chave-maria", page);
    }

    /// <summary>
    /// Accented and quoted text in these pages is encoded as numeric or named character references,
    /// so the expectations match that encoding exactly.
    /// </summary>
    [Theory]
    [InlineData("TesteURLExterna.aspx?key=chave-maria", "<li>Aluno: Maria D&#39;&#193;vila &quot;Mari&quot;</li>")]
    [InlineData("TesteURLExterna?key=chave-pedro", "<li>Curso: EF2 - Fundamental II</li>")]
    [InlineData("TesteURLExterna.aspx", "O par&#226;metro Key n&#227;o est&#225; presente na URL.")]
    [InlineData("About", "<h2>Sobre</h2>")]
    [InlineData("Contact", "<h2>Contato</h2>")]
    public async Task PageShows(string path, string expected)
    {
        using HttpClient client = NewClient();
        Assert.Contains(expected, await client.GetStringAsync(path));
    }

    /// <summary>Takes urlBase out of Web.config for a while and listens on port 80, where the page's fallback points.</summary>
    [Fact]
    public async Task ExternalPageFallsBackToLocalhostWithoutUrlBase()
    {
        // From tests/bin/<config>/<framework>/, four levels up reach the repository root.
        string webConfig = Path.Combine(AppContext.BaseDirectory, "../../../../src/Web.config");
        string config = File.ReadAllText(webConfig);
        const string externalPage = "TesteURLExterna?key=chave-maria";
        // The listener is started before Web.config changes, so it is already accepting when the
        // restarted page falls back to localhost.
        var fallback = new TcpListener(IPAddress.Loopback, 80);
        fallback.Start();
        using HttpClient client = NewClient();
        try
        {
            // The dot never matches a newline, so each line mentioning urlBase is removed whole.
            // Saving the file makes the site restart.
            File.WriteAllText(webConfig, Regex.Replace(config, ".*urlBase.*\n", ""));
            Task<TcpClient> accepted = fallback.AcceptTcpClientAsync();
            // Each round fires a page request. If that request finishes first, the site is
            // restarting or still using the old config, so the loop waits a second. The listener
            // never replies, so once the page calls it, the page's request hangs and the accept
            // wins.
            for (int i = 0; i < 30 && !accepted.IsCompleted; i++)
                if (await Task.WhenAny(accepted, client.GetAsync(externalPage)) != accepted)
                    await Task.Delay(1000);
            Assert.True(accepted.IsCompleted);
            using TcpClient caller = await accepted;
            // The first request line shows the fallback path and that the key is passed through
            // unchanged.
            Assert.Equal("GET /FRAMEHTML/rm/api/VALRELINEducacional/GetSession?key=chave-maria HTTP/1.1",
                new StreamReader(caller.GetStream()).ReadLine());
        }
        finally
        {
            fallback.Stop();
            // Restoring the config in finally keeps the other tests working even when an assertion
            // above fails.
            File.WriteAllText(webConfig, config);
            // While Mono restarts the site it answers empty pages or 502: wait until it shows the context again.
            for (int i = 0; i < 30 && !(await (await client.GetAsync(externalPage))
                .Content.ReadAsStringAsync()).Contains("Aluno"); i++)
                await Task.Delay(1000);
        }
    }

    [Fact]
    public async Task SwitcherFlipsTheViewBothWays()
    {
        using HttpClient client = NewClient();
        string page = await client.GetStringAsync("About");
        foreach (string view in new[] { "Mobile", "Desktop" })
        {
            // The link is found by its visible text and decoded, because &amp; in the href must
            // become & before it is requested.
            string link = WebUtility.HtmlDecode(Regex.Match(page, "<a href=\"([^\"]+)\">Mudar para " + view).Groups[1].Value);
            HttpResponseMessage switched = await client.GetAsync(link);
            // The switch handler redirects back to the ReturnUrl in the link. Its view cookie
            // stays in this client for the next GET.
            Assert.Equal("/About", switched.Headers.Location?.OriginalString);
            page = await client.GetStringAsync("About");
            Assert.Contains("Visão " + view, page);
            // The test expects the markup id form1 only in the mobile view.
            Assert.Equal(view == "Mobile", page.Contains("form1"));
        }
    }
}
