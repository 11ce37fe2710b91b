/*
 * Razor page model behind the record close modal. GET loads the record by Id and maps it to the
 * view model the form is bound to. POST maps the posted view model to a close DTO, passes it with
 * the same Id to CloseAsync and answers 204 No Content.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord;

/// <summary>
/// Modal that closes an alarm record: the form shows the record's closing fields and writes them back.
/// </summary>
public class CloseModalModel : AsphaltMixingStationPageModel
{
    /// <summary>
    /// Bound on GET as well as POST and round-tripped in a hidden input, so the POST targets the
    /// record the GET showed.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public AsphaltMixingStationRecordViewModel ViewModel { get; set; }

    private readonly IAsphaltMixingStationRecordAppService _service;

    public CloseModalModel(IAsphaltMixingStationRecordAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<AsphaltMixingStationRecordDto, AsphaltMixingStationRecordViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var input = ObjectMapper.Map<AsphaltMixingStationRecordViewModel, CloseAsphaltMixingStationRecordDto>(ViewModel);
        await _service.CloseAsync(Id, input);
        return NoContent();
    }
}
