/*
 * Handles the edit modal for an alarm setting. On GET it loads the record by Id and maps it into
 * the form model. On POST it maps the form back into a DTO and updates the same Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting;

public class EditModalModel : AsphaltMixingStationPageModel
{
    /// <summary>
    /// Bound from the query string on GET and from the hidden field on POST, so both handlers work
    /// on one record.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditAsphaltMixingStationAlarmSettingViewModel ViewModel { get; set; }

    private readonly IAsphaltMixingStationAlarmSettingAppService _service;

    public EditModalModel(IAsphaltMixingStationAlarmSettingAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<AsphaltMixingStationAlarmSettingDto, CreateEditAsphaltMixingStationAlarmSettingViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var updateDto = ObjectMapper.Map<CreateEditAsphaltMixingStationAlarmSettingViewModel, CreateUpdateAsphaltMixingStationAlarmSettingDto>(ViewModel);
        // The Id comes from the bound property, not from the DTO, so the DTO carries only field
        // values.
        await _service.UpdateAsync(Id, updateDto);
        return NoContent();
    }
}
