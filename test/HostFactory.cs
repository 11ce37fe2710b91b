using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

/// <summary>The real host on a new SQLite file; Settings override its configuration before it starts.</summary>
public class HostFactory : WebApplicationFactory<Program>
{
    public Dictionary<string, string> Settings { get; } = new()
    {
        ["ConnectionStrings:Default"] = "Data Source=" + Path.GetTempFileName()
    };

    protected override void ConfigureWebHost(IWebHostBuilder builder) =>
        builder.ConfigureAppConfiguration(configuration => configuration.AddInMemoryCollection(Settings));

    public T Get<T>() => Services.CreateScope().ServiceProvider.GetRequiredService<T>();

    /// <summary>Gets the modal page, then posts the fields with its antiforgery token, as the modal script does.</summary>
    public static async Task<HttpResponseMessage> PostModalAsync(HttpClient client, string url, Dictionary<string, string> fields)
    {
        var html = await client.GetStringAsync(url);
        fields["__RequestVerificationToken"] = Regex.Match(html, "__RequestVerificationToken\"[^>]*value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync(url, new FormUrlEncodedContent(fields));
    }
}
