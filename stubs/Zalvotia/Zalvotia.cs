// Stand-ins for the maker's (Zalvotia) modules, which are not served: the MVC theme, the front-end packages
// (ECharts from the npm package in the host's node_modules), the message center's groups (from
// configuration), the home theme and the roller enums.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using EasyAbp.Abp.TagHelperPlus.EasySelector;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Abp.AspNetCore.Mvc.Ui.Theme.Web
{
    /// <summary>The layout (Themes/Zalvotia/Layout.cshtml, chosen by Pages/_ViewStart.cshtml) and the modal script.</summary>
    [DependsOn(typeof(AbpAspNetCoreMvcUiThemeSharedModule))]
    public class ZalvotiaAbpAspNetCoreMvcUiThemeWebModule : AbpModule
    {
        public override void PreConfigureServices(ServiceConfigurationContext context)
        {
            PreConfigure<IMvcBuilder>(mvcBuilder => mvcBuilder.AddApplicationPartIfNotExists(typeof(ZalvotiaAbpAspNetCoreMvcUiThemeWebModule).Assembly));
        }

        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            Configure<AbpVirtualFileSystemOptions>(options => options.FileSets.AddEmbedded<ZalvotiaAbpAspNetCoreMvcUiThemeWebModule>());
        }
    }
}

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages
{
    public class ZalvotiaAbpAspNetCoreMvcUiPackagesModule : AbpModule
    {
        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            var contentRoot = context.ServiceProvider.GetRequiredService<IWebHostEnvironment>().ContentRootPath;
            context.GetApplicationBuilder().UseStaticFiles(new StaticFileOptions
            {
                RequestPath = "/libs/echarts",
                FileProvider = new PhysicalFileProvider(Path.Combine(contentRoot, "node_modules", "echarts", "dist"))
            });
        }
    }
}

namespace Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.Echarts
{
    public class EchartsScriptContributor : BundleContributor
    {
        public override void ConfigureBundle(List<string> files) => files.Add("/libs/echarts/echarts.min.js");
    }
}

namespace Zalvotia.Ics.MessageCenter.Web
{
    public class MessageCenterWebModule : AbpModule
    {
    }

    /// <summary>The message groups listed under "MessageGroups" (Id, Name) in configuration.</summary>
    [Route("api/ics/message-center/users/group")]
    public class MessageGroupController(IConfiguration configuration) : ControllerBase
    {
        [HttpGet]
        public object GetList() => new
        {
            items = configuration.GetSection("MessageGroups").GetChildren().Select(group => new { id = group["Id"], name = group["Name"] })
        };
    }
}

namespace Zalvotia.Ics.MessageCenter.Web.EasySelectors
{
    public class MessageGroupEasySelectorAttribute(string getListUrlTemplate, string getByIdUrlTemplate)
        : EasySelectorAttribute(getListUrlTemplate, getByIdUrlTemplate)
    {
    }
}

namespace Zalvotia.Ics.Theme.Home
{
    public class ZalvotiaIcsThemeHomeModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.Roller.Enums
{
    public enum RollerLayerIndex
    {
        Top = 0,
        Middle = 1,
        Bottom = 2
    }
}
