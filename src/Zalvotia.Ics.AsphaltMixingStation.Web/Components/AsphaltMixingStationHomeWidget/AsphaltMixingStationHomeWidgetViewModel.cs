/*
 * Carries the inline CSS style string from the widget to its view.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Web.Components.AsphaltMixingStationHomeWidget
{
    public class AsphaltMixingStationHomeWidgetViewModel
    {
        public string Style { get; set; }
    }
}
