namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class HostTests
{
    [Fact]
    public async Task Host_starts_the_module_and_serves_the_landing_page()
    {
        using var factory = new HostFactory();

        var response = await factory.CreateClient().GetAsync("/AsphaltMixingStation");

        Assert.Equal(200, (int)response.StatusCode);
        Assert.Contains("<h2>", await response.Content.ReadAsStringAsync());
    }
}
