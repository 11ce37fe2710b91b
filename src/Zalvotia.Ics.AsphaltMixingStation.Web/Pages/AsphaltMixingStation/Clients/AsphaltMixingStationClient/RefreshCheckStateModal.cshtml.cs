/*
 * Backs a dialog that refreshes the alarm state for one client. The GET loads the client for
 * display and seeds the form with its id, and the POST sends that id to the record service's
 * RefreshAlarmStateAsync.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient;

public class RefreshCheckStateModalModel(
    IAsphaltMixingStationClientAppService clientService,
    IAsphaltMixingStationRecordAppService recordService) : AsphaltMixingStationPageModel
{
    [BindProperty]
    public RefreshCheckStateModalModelViewModel ViewModel { get; set; }

    public AsphaltMixingStationClientDto ClientDto { get; set; }

    public virtual async Task OnGetAsync(Guid id)
    {
        ClientDto = await clientService.GetAsync(id);
        ViewModel = new RefreshCheckStateModalModelViewModel { Id = id };
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        await recordService.RefreshAlarmStateAsync(ViewModel.Id);
        return NoContent();
    }

    public class RefreshCheckStateModalModelViewModel
    {
        /// <summary>
        /// Rendered hidden so that the id set on GET is posted back to OnPostAsync.
        /// </summary>
        [HiddenInput]
        public Guid Id { get; set; }
    }
}
