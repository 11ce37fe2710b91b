/*
 * Fields of an alarm setting; the read DTO adds only Id. A record value equal to a Min or Max
 * bound counts as within it, not as an alarm.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;

public class CreateUpdateAsphaltMixingStationAlarmSettingDto
{
    public string Name { get; set; }

    public double MaxAsphaltContent { get; set; }

    public double MinAsphaltContent { get; set; }

    public double MaxRollerTemperature { get; set; }

    public double MinRollerTemperature { get; set; }

    public string Remark { get; set; }
}

public class AsphaltMixingStationAlarmSettingDto : CreateUpdateAsphaltMixingStationAlarmSettingDto
{
    public Guid Id { get; set; }
}
