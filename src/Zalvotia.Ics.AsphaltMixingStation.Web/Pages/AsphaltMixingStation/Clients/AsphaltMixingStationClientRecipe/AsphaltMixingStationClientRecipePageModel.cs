/*
 * Loads one client for the recipe page. The client Id arrives on the query string, and GET fetches
 * that client into ClientDto for the view.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Clients.AsphaltMixingStationClientRecipe;

public class AsphaltMixingStationClientRecipePageModel : AsphaltMixingStationPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid ClientId { get; set; }

    public AsphaltMixingStationClientDto ClientDto { get; set; }

    public AsphaltMixingStationClientRecipePageModel()
    {
    }

    public virtual async Task OnGetAsync()
    {
        // The client service is resolved on demand here rather than injected through the
        // constructor.
        var service = LazyServiceProvider.LazyGetRequiredService<IAsphaltMixingStationClientAppService>();

        // ClientDto stays null until this call completes.
        ClientDto = await service.GetAsync(ClientId);
    }
}
