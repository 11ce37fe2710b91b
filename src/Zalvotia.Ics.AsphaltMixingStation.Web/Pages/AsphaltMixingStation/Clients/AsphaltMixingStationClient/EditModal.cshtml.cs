/*
 * Backs the edit dialog for a client. The GET loads the client by Id and maps it into the form
 * model, and the POST maps the edited form back into an update input for the same Id.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Clients.AsphaltMixingStationClient;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient
{
    public class EditModalModel : AsphaltMixingStationClientPageModel
    {
        /// <summary>
        /// Bound on GET from the request so the form can be loaded, and rendered as a hidden field
        /// so the POST carries the same Id back.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditAsphaltMixingStationClientViewModel ViewModel { get; set; }

        private readonly IAsphaltMixingStationClientAppService _service;
        public EditModalModel(IAsphaltMixingStationClientAppService service)
        {
            _service = service;
        }

        public async override Task OnGetAsync()
        {
            // Inherited GET work runs before the client is loaded.
            await base.OnGetAsync();
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<AsphaltMixingStationClientDto, CreateEditAsphaltMixingStationClientViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<CreateEditAsphaltMixingStationClientViewModel, CreateUpdateAsphaltMixingStationClientDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            return NoContent();
        }
    }
}
