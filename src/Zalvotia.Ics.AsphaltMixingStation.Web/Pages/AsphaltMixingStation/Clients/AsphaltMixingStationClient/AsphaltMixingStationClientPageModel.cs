/*
 * Page model with an empty constructor and a GET handler that does nothing.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Clients.AsphaltMixingStationClient;

public class AsphaltMixingStationClientPageModel : AsphaltMixingStationPageModel
{
    public AsphaltMixingStationClientPageModel()
    {
    }

    public virtual async Task OnGetAsync()
    {
    }
}
