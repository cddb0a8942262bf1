using System.Net;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

/// <summary>
/// A browser's part against the started site: opens the page, posts its form back with its
/// fields as they stand and the clicked control, and keeps the session cookie.
/// </summary>
sealed class Site
{
    const string PageUrl = "http://127.0.0.1:8080/MaterialByShopDetail.aspx";
    const string Database = "Server=127.0.0.1;Database=pos;Uid=pos;Pwd=pos;CharSet=utf8mb4;SslMode=Disabled";
    readonly HttpClient http = new(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() });
    string query = "";

    public string Html { get; private set; } = "";
    public string? Location { get; private set; }

    public async Task Open(string query)
    {
        this.query = query;
        await Read(await http.GetAsync(PageUrl + "?" + query));
    }

    /// <summary>Clicks a button or link button; `changes` are the fields the user typed or ticked.</summary>
    public async Task Click(string control, params (string Name, string Value)[] changes)
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
        {
            string type = Attribute(input.Value, "type"), name = Attribute(input.Value, "name");
            if (type is "hidden" or "text" || (type == "checkbox" && input.Value.Contains("checked=")))
                fields[name] = type == "checkbox" ? "on" : Attribute(input.Value, "value");
            if (type == "submit" && name == control)
                fields[name] = Attribute(input.Value, "value");
        }
        foreach (Match select in Regex.Matches(Html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline))
        {
            if (select.Groups[1].Value.Contains("disabled=")) continue;
            var options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>");
            var chosen = options.FirstOrDefault(o => o.Value.Contains("selected=")) ?? options[0];
            fields[Attribute(select.Value, "name")] = Attribute(chosen.Value, "value");
        }
        if (!fields.ContainsKey(control)) fields["__EVENTTARGET"] = control;
        foreach (var (name, value) in changes) fields[name] = value;
        await Read(await http.PostAsync(PageUrl + "?" + query, new FormUrlEncodedContent(fields)));
    }

    /// <summary>The grid's checkbox field for a material, as a tick that Click takes.</summary>
    public (string, string) Tick(int materialID) =>
        (Regex.Match(Html, "name=\"([^\"]+\\$ckID)\"[^>]*/></td><td>" + materialID + "</td>").Groups[1].Value, "on");

    public int Ticked() => Regex.Matches(Html, "type=\"checkbox\"[^>]*checked=").Count;

    async Task Read(HttpResponseMessage response)
    {
        Location = response.Headers.Location?.OriginalString;
        Html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode || Location != null, Html);
    }

    static string Attribute(string tag, string name) =>
        WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);

    /// <summary>Runs parameterised SQL on the site's database and returns the first column of the first row.</summary>
    public static object? Sql(string sql, params object[] values)
    {
        using var connection = new MySqlConnection(Database);
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
        return command.ExecuteScalar();
    }
}
