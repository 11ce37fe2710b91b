/*
 * Code-behind for the client list page; its GET does no server-side work.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient
{
    public class IndexModel : AsphaltMixingStationPageModel
    {
        public virtual async Task OnGetAsync()
        {
            // Awaits only a completed task, so the method fits its async signature without any
            // real awaitable work.
            await Task.CompletedTask;
        }
    }
}
