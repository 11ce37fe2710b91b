/*
 * Handles the create modal for an alarm setting. The posted form binds into ViewModel, which is
 * mapped to the create DTO and passed to the application service.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting;

public class CreateModalModel : AsphaltMixingStationPageModel
{
    private readonly IAsphaltMixingStationAlarmSettingAppService _service;
    [BindProperty]
    public CreateEditAsphaltMixingStationAlarmSettingViewModel ViewModel { get; set; }

    public CreateModalModel(IAsphaltMixingStationAlarmSettingAppService service)
    {
        _service = service;
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var createDto = ObjectMapper.Map<CreateEditAsphaltMixingStationAlarmSettingViewModel, CreateUpdateAsphaltMixingStationAlarmSettingDto>(ViewModel);
        await _service.CreateAsync(createDto);
        // Reached only when CreateAsync finishes without throwing, and answers with an empty 204
        // response instead of a page.
        return NoContent();
    }
}
