/*
 * Code-behind for the client recipe list page, with all behaviour inherited from its base page
 * model.
 */
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Clients.AsphaltMixingStationClientRecipe;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe
{
    public class IndexModel : AsphaltMixingStationClientRecipePageModel
    {
    }
}
