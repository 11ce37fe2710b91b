// Stand-ins for ABP's AutoMapper, object mapping, localization, navigation, permission and DTO packages,
// which no registry here serves. Maps run on AutoMapper; the module system is Volo.Abp.Core's.
using System.Collections.Concurrent;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using AutoMapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.AutoMapper;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AutoMapper
{
    /// <summary>Builds one AutoMapper configuration from every module's maps, asserting the validated ones at start.</summary>
    public class AbpAutoMapperModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSingleton(serviceProvider =>
            {
                var options = serviceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
                global::AutoMapper.Internal.IGlobalConfiguration configuration = new MapperConfiguration(expression => options.Configurators.ForEach(configure => configure(expression)));
                options.ValidatingProfiles.ForEach(profile => configuration.AssertConfigurationIsValid(profile.FullName));
                return configuration.CreateMapper();
            });
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            context.ServiceProvider.GetRequiredService<IMapper>();
        }
    }

    public class AbpAutoMapperOptions
    {
        public List<Action<IMapperConfigurationExpression>> Configurators { get; } = new();

        public List<Type> ValidatingProfiles { get; } = new();

        public void AddMaps<TModule>(bool validate = false)
        {
            var assembly = typeof(TModule).Assembly;
            Configurators.Add(expression => expression.AddMaps(assembly));
            if (validate)
            {
                ValidatingProfiles.AddRange(assembly.GetTypes().Where(type => typeof(Profile).IsAssignableFrom(type)));
            }
        }
    }

    public class AutoMapperObjectMapper<TContext>(IMapper mapper) : IObjectMapper<TContext>
    {
        public TDestination Map<TSource, TDestination>(TSource source) => mapper.Map<TSource, TDestination>(source);
    }
}

namespace Volo.Abp.ObjectMapping
{
    /// <summary>
    /// ABP's IObjectMapper can also map onto an existing destination object; this stub offers only
    /// mapping to a new one.
    /// </summary>
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);
    }

    public interface IObjectMapper<TContext> : IObjectMapper
    {
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddTransient<IObjectMapper<TContext>, AutoMapperObjectMapper<TContext>>();
    }
}

namespace Volo.Abp.Localization
{
    /// <summary>
    /// Texts of a resource type come from the zh-Hans.json embedded in its assembly ({"texts": {key: text}});
    /// a key without a text stands for itself.
    /// </summary>
    public class JsonStringLocalizerFactory : IStringLocalizerFactory
    {
        private readonly ConcurrentDictionary<Assembly, Dictionary<string, string>> _texts = new();

        public IStringLocalizer Create(Type resourceSource) => new JsonStringLocalizer(_texts.GetOrAdd(resourceSource.Assembly, Load));

        public IStringLocalizer Create(string baseName, string location) => new JsonStringLocalizer(new());

        private static Dictionary<string, string> Load(Assembly assembly)
        {
            var name = assembly.GetManifestResourceNames().FirstOrDefault(resource => resource.EndsWith("zh-Hans.json"));
            if (name == null)
            {
                return new();
            }
            using var stream = assembly.GetManifestResourceStream(name);
            return JsonNode.Parse(stream)["texts"].Deserialize<Dictionary<string, string>>();
        }
    }

    public class JsonStringLocalizer(Dictionary<string, string> texts) : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, texts.GetValueOrDefault(name, name), !texts.ContainsKey(name));

        public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(this[name], arguments));

        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => texts.Keys.Select(key => this[key]);
    }
}

namespace Volo.Abp.Authorization.Permissions
{
    /// <summary>
    /// Stands in for sign-in and the permission store: the current user holds the permissions set to true
    /// under "Permissions" in configuration, and no other.
    /// </summary>
    public class PermissionChecker(IConfiguration configuration) : ITransientDependency
    {
        public Task<bool> IsGrantedAsync(string name) => Task.FromResult(configuration.GetValue<bool>("Permissions:" + name));
    }
}

namespace Volo.Abp.UI.Navigation
{
    public interface IMenuContributor
    {
        Task ConfigureMenuAsync(MenuConfigurationContext context);
    }

    public static class StandardMenus
    {
        public const string Main = "Main";
    }

    public class AbpNavigationOptions
    {
        public List<IMenuContributor> MenuContributors { get; } = new();
    }

    public class ApplicationMenu(string name)
    {
        public string Name { get; } = name;

        public List<ApplicationMenuItem> Items { get; } = new();

        public void AddItem(ApplicationMenuItem item) => Items.Add(item);
    }

    public class ApplicationMenuItem(string name, string displayName, string url = null, string icon = null)
    {
        public string Name { get; } = name;

        public string DisplayName { get; } = displayName;

        public string Url { get; } = url;

        public string Icon { get; } = icon;

        public List<ApplicationMenuItem> Items { get; } = new();

        public void AddItem(ApplicationMenuItem item) => Items.Add(item);
    }

    public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider serviceProvider)
    {
        public ApplicationMenu Menu { get; } = menu;

        public Task<bool> IsGrantedAsync(string name) => serviceProvider.GetRequiredService<PermissionChecker>().IsGrantedAsync(name);

        public IStringLocalizer GetLocalizer<T>() => serviceProvider.GetRequiredService<IStringLocalizer<T>>();
    }

    /// <summary>Builds a menu by running every contributor of AbpNavigationOptions in turn.</summary>
    public class MenuManager(IOptions<AbpNavigationOptions> options, IServiceProvider serviceProvider) : ITransientDependency
    {
        public async Task<ApplicationMenu> GetAsync(string name)
        {
            var menu = new ApplicationMenu(name);
            foreach (var contributor in options.Value.MenuContributors)
            {
                await contributor.ConfigureMenuAsync(new MenuConfigurationContext(menu, serviceProvider));
            }
            return menu;
        }
    }
}

namespace Volo.Abp.Application.Dtos
{
    /// <summary>
    /// ABP's PagedAndSortedResultRequestDto also carries SkipCount and Sorting; this stub has only
    /// MaxResultCount, with ABP's default of 10.
    /// </summary>
    public class PagedAndSortedResultRequestDto
    {
        public int MaxResultCount { get; set; } = 10;
    }

    /// <summary>
    /// ABP's PagedResultDto also has TotalCount; this stub has only Items.
    /// </summary>
    public class PagedResultDto<T>
    {
        public IReadOnlyList<T> Items { get; set; }
    }
}
