/*
 * Keeps the asphalt-content and roller-temperature bounds that RefreshAlarmStateAsync checks a
 * unit's records against. It serves them through get, create, update and a name-ordered list. Get,
 * create and update are inherited from AsphaltMixingStationCrudAppService, and only the list reads
 * Db.AlarmSettings here. The entity derives from its create/update DTO, so the two share every
 * field.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

namespace Zalvotia.Ics.AsphaltMixingStation.Alarms;

/// <summary>The asphalt content and roller temperature bounds that a unit's records are checked against.</summary>
public class AsphaltMixingStationAlarmSetting : CreateUpdateAsphaltMixingStationAlarmSettingDto
{
    public Guid Id { get; set; }
}

public interface IAsphaltMixingStationAlarmSettingAppService
{
    Task<AsphaltMixingStationAlarmSettingDto> GetAsync(Guid id);

    Task<PagedResultDto<AsphaltMixingStationAlarmSettingDto>> GetListAsync(PagedAndSortedResultRequestDto input);

    Task CreateAsync(CreateUpdateAsphaltMixingStationAlarmSettingDto input);

    Task UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationAlarmSettingDto input);
}

public class AsphaltMixingStationAlarmSettingAppService(AsphaltMixingStationDbContext db, IMapper mapper)
    : AsphaltMixingStationCrudAppService<AsphaltMixingStationAlarmSetting, AsphaltMixingStationAlarmSettingDto, CreateUpdateAsphaltMixingStationAlarmSettingDto>(db, mapper),
        IAsphaltMixingStationAlarmSettingAppService, ITransientDependency
{
    /// <summary>
    /// Takes the first MaxResultCount settings by Name (10 if the caller sets none) with no offset,
    /// so every call returns the same first page; only Items is filled.
    /// </summary>
    public async Task<PagedResultDto<AsphaltMixingStationAlarmSettingDto>> GetListAsync(PagedAndSortedResultRequestDto input) => new()
    {
        Items = Mapper.Map<List<AsphaltMixingStationAlarmSettingDto>>(await Db.AlarmSettings.OrderBy(a => a.Name).Take(input.MaxResultCount).ToListAsync())
    };
}
