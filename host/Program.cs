// The short example that does the ABP host's part: it loads the web module and serves its pages.
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.Web;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<AsphaltMixingStationHostModule>();
var app = builder.Build();
await app.InitializeAsync();
app.UseStaticFiles();
app.MapRazorPages();
app.MapControllers();
app.Run();

[DependsOn(typeof(AsphaltMixingStationWebModule))]
public class AsphaltMixingStationHostModule : AbpModule
{
}
