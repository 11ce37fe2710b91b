/*
 * Prepares the filter form for the detail report. GET sets the time window to the whole of today
 * and loads clients into a drop-down list. A leading entry with an empty value sits ahead of the
 * clients. The filter properties are not bound from the request here, so they only supply initial
 * form values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Reports.DetailReport;

public class IndexModel : AsphaltMixingStationPageModel
{
    private readonly IAsphaltMixingStationClientAppService _clientService;
    public List<SelectListItem> Clients { get; set; }
    [Display(Name = "AsphaltMixingStationRecordClientName")]
    public Guid FilterClientId { get; set; }
    [Display(Name ="AsphaltMixingStationDetailReportStartTime")]

    public DateTime StartTime { get; set; }
    [Display(Name ="AsphaltMixingStationDetailReportEndTime")]

    public DateTime EndTime { get; set; }


    public IndexModel(IAsphaltMixingStationClientAppService clientService)
    {
        _clientService = clientService;
    }

    public virtual async Task OnGetAsync()
    {
        // DateTime.Today is midnight, so for a given day StartTime is 00:00:00 and EndTime is one
        // day later minus one second, 23:59:59 of that same day.
        StartTime = DateTime.Today;
        EndTime = StartTime.AddDays(1).AddSeconds(-1);
        // Only the first 100 clients are requested, so any clients beyond that are missing from
        // the list.
        var clients = await _clientService.GetListAsync(new Volo.Abp.Application.Dtos.PagedAndSortedResultRequestDto() { MaxResultCount = 100 });
        Clients = clients.Items.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        // Inserted at index 0 after mapping so it comes before every client. Its value is an empty
        // string rather than a client Id.
        Clients.Insert(0, new SelectListItem("[全部]", ""));
    }
}
