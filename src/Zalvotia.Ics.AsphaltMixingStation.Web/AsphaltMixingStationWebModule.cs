/*
 * Wires the asphalt mixing station web layer into the ABP module system. It pulls in the HTTP API,
 * theme, tag helper, package and message center modules, then registers this assembly's Razor
 * pages, localized data-annotation texts, menu, embedded files and object maps. Pre-configuration
 * runs before ConfigureServices, so the MVC and localization hooks are in place before services
 * are built.
 */
using EasyAbp.Abp.TagHelperPlus;
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages;
using Zalvotia.Abp.AspNetCore.Mvc.Ui.Theme.Web;
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Zalvotia.Ics.AsphaltMixingStation.Web.Menus;
using Zalvotia.Ics.MessageCenter.Web;
using Zalvotia.Ics.Theme.Home;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Volo.Abp.AutoMapper;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Ics.AsphaltMixingStation.Web;

[DependsOn(
    typeof(AsphaltMixingStationHttpApiModule),
    typeof(AbpAspNetCoreMvcUiThemeSharedModule),
    typeof(AbpAutoMapperModule)
)]
[DependsOn(typeof(ZalvotiaAbpAspNetCoreMvcUiThemeWebModule))]
[DependsOn(typeof(ZalvotiaIcsThemeHomeModule))]
[DependsOn(typeof(AbpTagHelperPlusModule))]
[DependsOn(typeof(AsphaltMixingStationWebSharedModule))]
[DependsOn(typeof(ZalvotiaAbpAspNetCoreMvcUiPackagesModule))]
[DependsOn(typeof(MessageCenterWebModule))]
public class AsphaltMixingStationWebModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            // Display and validation attribute texts in this assembly are looked up in the
            // AsphaltMixingStationResource localization resource.
            options.AddAssemblyResource(
                typeof(AsphaltMixingStationResource),
                typeof(AsphaltMixingStationWebModule).Assembly);
        });

        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Adds this assembly as an MVC application part so that its Razor pages are
            // discovered; the IfNotExists form avoids adding it twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(AsphaltMixingStationWebModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options =>
        {
            options.MenuContributors.Add(new AsphaltMixingStationMenuContributor());
        });

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<AsphaltMixingStationWebModule>();
        });

        context.Services.AddAutoMapperObjectMapper<AsphaltMixingStationWebModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // Scans this assembly for AutoMapper profiles and validates them, so an unmapped
            // destination member surfaces as a configuration error.
            options.AddMaps<AsphaltMixingStationWebModule>(validate: true);
        });

        Configure<Microsoft.AspNetCore.Mvc.RazorPages.RazorPagesOptions>(options =>
        {
        });
    }
}
