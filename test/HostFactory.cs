using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records;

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

    /// <summary>Inserts rows as the plants' devices do.</summary>
    public void Seed(params object[] entities)
    {
        var db = Get<AsphaltMixingStationDbContext>();
        db.AddRange(entities);
        db.SaveChanges();
    }

    public static AsphaltMixingStationRecord Record(Guid clientId, double asphaltContent = 4.5, double temperature = 160, string date = "2026-12-15 08:00", double eachQty = 250) =>
        new() { Id = Guid.NewGuid(), ClientId = clientId, AsphaltContent = asphaltContent, Temperature = temperature, ProductionDate = DateTime.Parse(date), EachQty = eachQty };

    /// <summary>Gets the modal page, then posts the fields with its antiforgery token, as the modal script does.</summary>
    public async Task<HttpResponseMessage> PostModalAsync(HttpClient client, string url, Dictionary<string, string> fields)
    {
        var html = await client.GetStringAsync(url);
        fields["__RequestVerificationToken"] = Regex.Match(html, "__RequestVerificationToken\"[^>]*value=\"([^\"]+)\"").Groups[1].Value;
        return await client.PostAsync(url, new FormUrlEncodedContent(fields));
    }
}
