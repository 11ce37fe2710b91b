/*
 * Wires the application layer into ABP. Its controllers are added as an MVC application part in
 * PreConfigureServices, because the theme module applies those preconfigured actions while
 * building MVC in its own ConfigureServices.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

namespace Zalvotia.Ics.AsphaltMixingStation;

/// <summary>
/// The application layer: the SQLite database (connection string "Default", created at start), the app
/// services, their maps, and the HTTP API controllers of this assembly.
/// </summary>
[DependsOn(typeof(AbpAutoMapperModule))]
public class AsphaltMixingStationHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder => mvcBuilder.AddApplicationPartIfNotExists(typeof(AsphaltMixingStationHttpApiModule).Assembly));
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The connection string is read through the service provider when the context options are
        // built, not at registration.
        context.Services.AddDbContext<AsphaltMixingStationDbContext>((serviceProvider, options) =>
            options.UseSqlite(serviceProvider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        // Added without validate, so AbpAutoMapperModule does not assert these profiles at start.
        Configure<AbpAutoMapperOptions>(options => options.AddMaps<AsphaltMixingStationHttpApiModule>());
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        // A scope is needed because AddDbContext registers the context as scoped; the scope is
        // disposed when the method ends.
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated builds the schema only when the database does not exist; it does not
        // change an existing one to match a newer model.
        scope.ServiceProvider.GetRequiredService<AsphaltMixingStationDbContext>().Database.EnsureCreated();
    }
}
