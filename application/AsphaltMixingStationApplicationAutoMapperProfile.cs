/*
 * Registers the maps the app services rely on. Each entity maps to its read DTO for GetAsync and
 * the lists. Each input DTO maps onto its entity, which CreateAsync uses to build a new entity and
 * UpdateAsync or CloseAsync use to overwrite a tracked one.
 */
using AutoMapper;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation;

/// <summary>Entities become DTOs; create, update and close DTOs are written onto entities.</summary>
public class AsphaltMixingStationApplicationAutoMapperProfile : Profile
{
    public AsphaltMixingStationApplicationAutoMapperProfile()
    {
        CreateMap<AsphaltMixingStationClient, AsphaltMixingStationClientDto>();
        CreateMap<CreateUpdateAsphaltMixingStationClientDto, AsphaltMixingStationClient>();
        // The read DTO's ClientName has no source member here, so mapping onto an existing DTO
        // leaves whatever name it already holds.
        CreateMap<AsphaltMixingStationClientRecipe, AsphaltMixingStationClientRecipeDto>();
        CreateMap<CreateUpdateAsphaltMixingStationClientRecipeDto, AsphaltMixingStationClientRecipe>();
        CreateMap<AsphaltMixingStationAlarmSetting, AsphaltMixingStationAlarmSettingDto>();
        CreateMap<CreateUpdateAsphaltMixingStationAlarmSettingDto, AsphaltMixingStationAlarmSetting>();
        CreateMap<AsphaltMixingStationRecord, AsphaltMixingStationRecordDto>();
        // Only members declared by the close DTO are copied, so a record's device-reported values
        // and its other own members keep their values when it is closed.
        CreateMap<CloseAsphaltMixingStationRecordDto, AsphaltMixingStationRecord>();
    }
}
