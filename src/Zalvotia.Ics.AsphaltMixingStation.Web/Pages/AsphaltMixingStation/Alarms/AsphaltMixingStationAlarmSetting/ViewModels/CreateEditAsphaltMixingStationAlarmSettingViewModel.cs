/*
 * Form model shared by the create and edit modals for an alarm setting. It holds a name, a remark
 * and minimum and maximum pairs for asphalt content and roller temperature.
 */
using System.ComponentModel.DataAnnotations;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting.ViewModels;

public class CreateEditAsphaltMixingStationAlarmSettingViewModel
{

    [Display(Name = "AsphaltMixingStationAlarmSettingName")]
    public string Name { get; set; }

    /// <summary>
    /// No validation attributes are set, so nothing here checks that each minimum is below its
    /// maximum. Omitted doubles bind as 0.
    /// </summary>
    [Display(Name = "AsphaltMixingStationAlarmSettingMaxAsphaltContent")]
    public double MaxAsphaltContent { get; set; }

    [Display(Name = "AsphaltMixingStationAlarmSettingMinAsphaltContent")]
    public double MinAsphaltContent { get; set; }

    [Display(Name = "AsphaltMixingStationAlarmSettingMaxRollerTemperature")]
    public double MaxRollerTemperature { get; set; }

    [Display(Name = "AsphaltMixingStationAlarmSettingMinRollerTemperature")]
    public double MinRollerTemperature { get; set; }

    [Display(Name = "AsphaltMixingStationAlarmSettingRemark")]
    public string Remark { get; set; }
}
