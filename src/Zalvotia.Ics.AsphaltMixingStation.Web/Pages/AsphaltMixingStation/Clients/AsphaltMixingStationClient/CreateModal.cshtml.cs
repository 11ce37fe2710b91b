/*
 * Backs the create dialog for asphalt mixing station clients: the posted form is bound into
 * ViewModel, mapped to the create input DTO and passed to the client application service.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Clients.AsphaltMixingStationClient;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient
{
    public class CreateModalModel : AsphaltMixingStationClientPageModel
    {
        [BindProperty]
        public CreateEditAsphaltMixingStationClientViewModel ViewModel { get; set; }

        private readonly IAsphaltMixingStationClientAppService _service;

        public CreateModalModel(IAsphaltMixingStationClientAppService service)
        {
            _service = service;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var createInput = ObjectMapper.Map<CreateEditAsphaltMixingStationClientViewModel, CreateUpdateAsphaltMixingStationClientDto>(ViewModel);
            await _service.CreateAsync(createInput);
            // Returns 204 No Content once creation succeeds; an exception from CreateAsync
            // propagates instead of reaching this line.
            return NoContent();
        }
    }
}
