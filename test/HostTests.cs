/*
 * Checks the host as a whole: the module's landing page answers, the main menu lists one link per
 * granted permission in a fixed order, and the home page loads ECharts ahead of the widget script,
 * which it also serves.
 */
using System.Text.RegularExpressions;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class HostTests
{
    [Fact]
    public async Task Host_starts_the_module_and_serves_the_landing_page()
    {
        using var factory = new HostFactory();

        var response = await factory.CreateClient().GetAsync("/AsphaltMixingStation");

        Assert.Equal(200, (int)response.StatusCode);
        Assert.Contains("<h2>沥青拌合站</h2>", await response.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task Main_menu_shows_an_entry_per_granted_permission_in_the_contributors_order()
    {
        string[] permissions =
        [
            "AsphaltMixingStation.Home", "AsphaltMixingStation.AsphaltMixingStationRecord", "AsphaltMixingStation.AsphaltMixingStationAlarmRecord",
            "AsphaltMixingStation.AsphaltMixingStationReport.DetailReport", "AsphaltMixingStation.AsphaltMixingStationClient"
        ];
        // Builds a fresh host per call with each of the five permissions set to True or False,
        // then collects the menu's hrefs.
        async Task<string[]> MenuAsync(params string[] granted)
        {
            using var factory = new HostFactory();
            foreach (var permission in permissions)
            {
                factory.Settings["Permissions:" + permission] = granted.Contains(permission).ToString();
            }
            var html = await factory.CreateClient().GetStringAsync("/AsphaltMixingStation");
            // Only text before the first </nav> counts; if there is none, IndexOf gives -1 and the
            // range throws.
            return Regex.Matches(html[..html.IndexOf("</nav>")], "href=\"([^\"]+)\"").Select(match => match.Groups[1].Value).ToArray();
        }

        Assert.Equal(
            ["/AsphaltMixingStation", "/AsphaltMixingStation/Home", "/AsphaltMixingStation/Records/AsphaltMixingStationRecord", "/AsphaltMixingStation/Records/AlarmRecord",
             "/AsphaltMixingStation/Reports/DetailReport", "/AsphaltMixingStation/Clients/AsphaltMixingStationClient"],
            await MenuAsync(permissions));
        // With only the report granted, the landing link still leads; with nothing granted, no
        // link remains at all.
        Assert.Equal(["/AsphaltMixingStation", "/AsphaltMixingStation/Reports/DetailReport"], await MenuAsync(permissions[3]));
        Assert.Empty(await MenuAsync());
    }

    [Fact]
    public async Task Home_page_loads_echarts_before_the_widget_script_which_is_served()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();

        var html = await client.GetStringAsync("/AsphaltMixingStation/Home");
        var script = await client.GetStringAsync("/Components/AsphaltMixingStationHomeWidget/index.js");

        // InRange needs the ECharts path present (index 0 or more) and no later than the widget
        // script's path.
        Assert.InRange(html.IndexOf("/libs/echarts/echarts.min.js"), 0, html.IndexOf("/Components/AsphaltMixingStationHomeWidget/index.js"));
        Assert.Contains("echarts.init", script);
    }
}
