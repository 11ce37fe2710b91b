/*
 * Page model for the asphalt mixing station landing page; the GET handler loads nothing.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation;

public class IndexModel : AsphaltMixingStationPageModel
{
    public void OnGet()
    {

    }
}
