/*
 * Integration tests that fetch the running Default.aspx over HTTP and check its markup with
 * regular expressions: the stylesheet links inside each part's div, the script includes right
 * after jQuery, the discussion each part binds, and the edit pane's sections and options. Output
 * cuts out one div's content, and Links, AfterJQuery and Bound inspect it. Choose posts the page
 * back with its hidden fields. The last test relies on WebPartZone keeping personalizable values
 * in memory between requests, and it puts "messages" back before it ends.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Requests the page that `./run test` serves, as a browser would.
/// </summary>
public class PageTests
{
    static readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/Default.aspx";
    static readonly HttpClient Client = new HttpClient();

    static Task<string> Get() => Client.GetStringAsync(Url);

    // What the zone, or the page's wrapper, renders inside the element with this ID.
    static string Output(string page, string id) =>
        Regex.Match(page, "<div id=\"" + id + "\">(.*?)</div>", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>
    /// True only when every name has a link, written exactly as CssRegistration renders it.
    /// </summary>
    static bool Links(string output, params string[] names) =>
        names.All(name => output.Contains("<link rel=\"stylesheet\" href=\"/_layouts/15/yammer4sharepoint/css/" + name + ".css\" />"));

    // True when the include of script follows that of jQuery directly.
    static bool AfterJQuery(string page, string script) =>
        Regex.IsMatch(page, "jquery-1.10.2.min.js\" type=\"text/javascript\"></script>\\s*<script src=\"/_layouts/15/yammer4sharepoint/" + script + "\"");

    /// <summary>
    /// Gives an empty string when the output has no bound discussion.
    /// </summary>
    static string Bound(string output) =>
        Regex.Match(output, "class=\"yammer-discussion\" data-discussion=\"(\\w+)\"").Groups[1].Value;

    // Posts the page back as its drop-down does when the editor picks the discussion called name.
    static async Task<string> Choose(string page, string name)
    {
        // Echoes every hidden input, such as the view state, so the server can rebuild the page
        // before it handles the change.
        var form = Regex.Matches(page, "<input type=\"hidden\" name=\"(\\w+)\" id=\"\\w+\" value=\"(.*?)\" />")
            .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
        // Names the drop-down as the source of the post back, as its automatic post back would.
        form["__EVENTTARGET"] = "discussionsOption";
        form["discussionsOption"] = name;
        HttpResponseMessage response = await Client.PostAsync(Url, new FormUrlEncodedContent(form));
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task Project2PartHasItsStylesheetsAndJQueryBeforeCore()
    {
        string page = await Get();
        Assert.True(Links(Output(page, "Project2Part"), "metro", "yamsearch"));
        Assert.True(AfterJQuery(page, "Core.js"));
    }

    [Fact]
    public async Task YammerPartAndLoneControlBindMessagesAndIncludeTheirScriptOnce()
    {
        string page = await Get();
        Assert.True(AfterJQuery(page, "js/yammer4sharepoint.js"));
        Assert.Single(Regex.Matches(page, "js/yammer4sharepoint\\.js"));
        foreach (string id in new[] { "YammerPart", "LoneControl" })
        {
            Assert.True(Links(Output(page, id), "metro", "yamsearch", "yammer4sharepoint"));
            Assert.Equal("messages", Bound(Output(page, id)));
        }
    }

    [Fact]
    public async Task EditPaneListsTheDiscussionsAndAChoiceIsBoundAndKept()
    {
        string page = await Get();
        // ToolPane writes one fieldset per tool part, classed by type name, so this pins the order
        // that GetToolParts returns.
        Assert.Equal(new[] { "CustomPropertyToolPart", "WebPartToolPart", "OptionsToolpart" },
            Regex.Matches(page, "<fieldset class=\"(\\w+)\"").Select(m => m.Groups[1].Value));
        Assert.Matches("<legend>\\s*Choose a discussion\\s*</legend><select name=\"discussionsOption\"", page);
        Assert.Equal(new[] { "selected=\"selected\" value=\"messages", "value=\"feed", "value=\"algo", "value=\"following" },
            Regex.Matches(page, "<option (.*?)\">").Select(m => m.Groups[1].Value));

        string after = await Choose(page, "algo");
        // The choice is kept for the next request; choosing "messages" puts the default back.
        string reloaded = await Get();
        await Choose(reloaded, "messages");

        // The first output is the post's response. The second is a fresh GET that shows the zone
        // restored the value it saved in PreRender.
        foreach (string output in new[] { after, reloaded })
        {
            Assert.Equal("algo", Bound(Output(output, "YammerPart")));
            Assert.Contains("<option selected=\"selected\" value=\"algo\">Top conversations</option>", output);
        }
    }
}
