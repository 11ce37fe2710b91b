/*
 * Backs the dialog that adds a recipe to a client. The GET prepares a form tied to the current
 * client, and the POST maps it to the create input and calls the recipe application service.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Clients.AsphaltMixingStationClientRecipe;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe
{
    public class CreateModalModel(IAsphaltMixingStationClientRecipeAppService service) : AsphaltMixingStationClientRecipePageModel
    {
        [BindProperty]
        public CreateEditAsphaltMixingStationClientRecipeViewModel ViewModel { get; set; } = null!;

        public override async Task OnGetAsync()
        {
            await base.OnGetAsync();
            // The base GET runs first; this line then reads the inherited ClientId and ClientDto
            // to prefill the client id and name shown on the new recipe.
            ViewModel = new CreateEditAsphaltMixingStationClientRecipeViewModel { ClientId = ClientId, ClientName = ClientDto.Name };
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var createInput = ObjectMapper.Map<CreateEditAsphaltMixingStationClientRecipeViewModel, CreateUpdateAsphaltMixingStationClientRecipeDto>(ViewModel);
            await service.CreateAsync(createInput);
            return NoContent();
        }
    }
}
