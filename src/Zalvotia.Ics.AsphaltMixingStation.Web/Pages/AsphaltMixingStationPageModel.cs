/*
 * Base for this module's Razor page models, binding localization to the module's resource and
 * object mapping to the web module.
 */
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Zalvotia.Ics.AsphaltMixingStation.Web;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages;

public abstract class AsphaltMixingStationPageModel : AbpPageModel
{
    protected AsphaltMixingStationPageModel()
    {
        LocalizationResourceType = typeof(AsphaltMixingStationResource);
        ObjectMapperContext = typeof(AsphaltMixingStationWebModule);
    }
}
