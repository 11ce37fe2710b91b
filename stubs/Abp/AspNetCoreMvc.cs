// Stand-ins for ABP's ASP.NET Core MVC packages (Volo.Abp.AspNetCore, .Mvc, .Mvc.UI, .Mvc.UI.Theme.Shared,
// .Mvc.UI.Widgets, .VirtualFileSystem), which no registry here serves. They hand on to ASP.NET Core MVC.
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Unicode;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.WebEncoders;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Bundling;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared
{
    /// <summary>
    /// Adds MVC, runs every module's PreConfigure&lt;IMvcBuilder&gt; on it, localizes Display names and
    /// serves the embedded file sets.
    /// </summary>
    public class AbpAspNetCoreMvcUiThemeSharedModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var services = context.Services;
            services.AddSingleton<IStringLocalizerFactory, JsonStringLocalizerFactory>();
            services.AddTransient(typeof(IStringLocalizer<>), typeof(StringLocalizer<>));
            services.AddObjectAccessor<IApplicationBuilder>();
            services.Configure<WebEncoderOptions>(options => options.TextEncoderSettings = new TextEncoderSettings(UnicodeRanges.All));
            var resources = services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>().AssemblyResources;
            var mvcBuilder = services.AddMvc().AddDataAnnotationsLocalization(options =>
                options.DataAnnotationLocalizerProvider = (type, factory) => factory.Create(resources.GetValueOrDefault(type.Assembly, type)));
            services.GetPreConfigureActions<IMvcBuilder>().Configure(mvcBuilder);
            services.Replace(ServiceDescriptor.Singleton<IViewComponentActivator, WidgetViewComponentActivator>());
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            var fileSets = context.ServiceProvider.GetRequiredService<IOptions<AbpVirtualFileSystemOptions>>().Value.FileSets;
            context.GetApplicationBuilder().UseStaticFiles(new StaticFileOptions { FileProvider = new CompositeFileProvider(fileSets) });
        }
    }
}

namespace Microsoft.AspNetCore.Builder
{
    public static class AbpApplicationBuilderExtensions
    {
        /// <summary>Initializes the module chain; modules reach the pipeline through GetApplicationBuilder.</summary>
        public static async Task InitializeAsync(this WebApplication app)
        {
            app.Services.GetRequiredService<ObjectAccessor<IApplicationBuilder>>().Value = app;
            await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
        }

        public static IApplicationBuilder GetApplicationBuilder(this ApplicationInitializationContext context) =>
            context.ServiceProvider.GetRequiredService<IObjectAccessor<IApplicationBuilder>>().Value;
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpMvcBuilderExtensions
    {
        public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
        {
            if (mvcBuilder.PartManager.ApplicationParts.All(part => part.Name != assembly.GetName().Name))
            {
                mvcBuilder.AddApplicationPart(assembly);
            }
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        public Dictionary<Assembly, Type> AssemblyResources { get; } = new();

        public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                AssemblyResources[assembly] = resourceType;
            }
        }
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }

    public class VirtualFileSetList : List<IFileProvider>
    {
        /// <summary>T's assembly's embedded files, at their paths under the assembly's root namespace.</summary>
        public void AddEmbedded<T>() => Add(new EmbeddedFileProvider(typeof(T).Assembly));
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages
{
    public abstract class AbpPageModel : PageModel
    {
        public IAbpLazyServiceProvider LazyServiceProvider => HttpContext.RequestServices.GetRequiredService<IAbpLazyServiceProvider>();

        protected Type LocalizationResourceType { get; set; }

        protected Type ObjectMapperContext { get; set; }

        /// <summary>
        /// With ObjectMapperContext left null this stub throws, while ABP's AbpPageModel falls back
        /// to the plain IObjectMapper.
        /// </summary>
        protected IObjectMapper ObjectMapper =>
            (IObjectMapper)LazyServiceProvider.LazyGetRequiredService(typeof(IObjectMapper<>).MakeGenericType(ObjectMapperContext));

        protected NoContentResult NoContent() => new();
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    public abstract class AbpViewComponent : ViewComponent
    {
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bundling
{
    public abstract class BundleContributor
    {
        public abstract void ConfigureBundle(List<string> files);
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Widgets
{
    [AttributeUsage(AttributeTargets.Class)]
    public class WidgetAttribute : Attribute
    {
        public string[] ScriptFiles { get; set; } = [];

        public Type[] ScriptTypes { get; set; } = [];

        /// <summary>The scripts of the widgets rendered in this request, in order; the layout writes each once.</summary>
        public static List<string> GetScripts(HttpContext httpContext) =>
            (List<string>)(httpContext.Items[typeof(WidgetAttribute)] ??= new List<string>());
    }

    /// <summary>Creates view components and notes the scripts of each widget among them.</summary>
    public class WidgetViewComponentActivator : IViewComponentActivator
    {
        public object Create(ViewComponentContext context)
        {
            var type = context.ViewComponentDescriptor.TypeInfo.AsType();
            var widget = type.GetCustomAttribute<WidgetAttribute>();
            if (widget != null)
            {
                var scripts = WidgetAttribute.GetScripts(context.ViewContext.HttpContext);
                foreach (var contributor in widget.ScriptTypes)
                {
                    ((BundleContributor)Activator.CreateInstance(contributor)).ConfigureBundle(scripts);
                }
                scripts.AddRange(widget.ScriptFiles);
            }
            return ActivatorUtilities.CreateInstance(context.ViewContext.HttpContext.RequestServices, type);
        }

        public void Release(ViewComponentContext context, object viewComponent)
        {
        }
    }
}
