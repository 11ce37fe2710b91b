/*
 * Renders the asphalt mixing station home widget: the attribute registers its script and the
 * ECharts script contributor, and Invoke wraps the requested inline style in a view model for the
 * shared Default view.
 */
using Zalvotia.Abp.AspNetCore.Mvc.UI.Packages.Echarts;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Widgets;
using Volo.Abp.AspNetCore.Mvc;
namespace Zalvotia.Ics.AsphaltMixingStation.Web.Components.AsphaltMixingStationHomeWidget;

[Widget(
    ScriptFiles = new[] { "/Components/AsphaltMixingStationHomeWidget/index.js"},
    ScriptTypes = new[] { typeof(EchartsScriptContributor) }
    )]
public class AsphaltMixingStationHomeWidgetViewComponent : AbpViewComponent
{
    public IViewComponentResult Invoke(string style)
    {
        // An empty or null style falls back to a 14rem height, so the widget always gets a sized
        // container.
        var viewModel = new AsphaltMixingStationHomeWidgetViewModel()
        {
            Style = string.IsNullOrEmpty(style) ? "height:14rem" : style
        };

        return View("~/Components/AsphaltMixingStationHomeWidget/Default.cshtml", viewModel);
    }
}
