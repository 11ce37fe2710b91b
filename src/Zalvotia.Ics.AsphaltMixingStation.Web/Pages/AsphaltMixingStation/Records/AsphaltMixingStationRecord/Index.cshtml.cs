/*
 * Backs the record list page by building the client dropdown used to filter records. On GET it
 * asks the client service for one page of clients, maps each to a name/id select item, and puts an
 * "all" entry first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord;

public class IndexModel : AsphaltMixingStationPageModel
{
    public List<SelectListItem> Clients { get; set; }

    /// <summary>
    /// The Display name is a localization key for the filter label.
    /// </summary>
    [Display(Name = "AsphaltMixingStationRecordClientName")]
    public Guid FilterClientId { get; set; }
    private readonly IAsphaltMixingStationClientAppService _clientService;
    public IndexModel(IAsphaltMixingStationClientAppService clientService)
    {
        _clientService = clientService;
    }

    public virtual async Task OnGetAsync()
    {
        // Only a single page of at most 100 clients is requested, so clients past the first 100 do
        // not appear in the dropdown.
        var clientsResult = await _clientService.GetListAsync(new PagedAndSortedResultRequestDto { MaxResultCount = 100 }).ConfigureAwait(false);
        Clients = clientsResult.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // This entry has an empty value and goes in at index 0, ahead of every client.
        Clients.Insert(0, new SelectListItem("[全部]", ""));
    }
}
