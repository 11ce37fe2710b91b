/*
 * Registers the AutoMapper maps that the web pages use to move data between application-service
 * DTOs and page view models. For clients, alarm settings and client recipes, the output DTO fills
 * a create/edit form model, and that form model maps back to the create/update input DTO on post.
 * The module loads this profile with validation turned on.
 */
using AutoMapper;
using Zalvotia.Ics.AsphaltMixingStation.Alarms.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting.ViewModels;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient.ViewModels;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe.ViewModels;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord;

namespace Zalvotia.Ics.AsphaltMixingStation.Web;

public class AsphaltMixingStationWebAutoMapperProfile : Profile
{
    public AsphaltMixingStationWebAutoMapperProfile()
    {
        CreateMap<AsphaltMixingStationClientDto, CreateEditAsphaltMixingStationClientViewModel>();
        CreateMap<CreateEditAsphaltMixingStationClientViewModel, CreateUpdateAsphaltMixingStationClientDto>();

        CreateMap<AsphaltMixingStationAlarmSettingDto, CreateEditAsphaltMixingStationAlarmSettingViewModel>();
        CreateMap<CreateEditAsphaltMixingStationAlarmSettingViewModel, CreateUpdateAsphaltMixingStationAlarmSettingDto>();

        CreateMap<AsphaltMixingStationClientRecipeDto, CreateEditAsphaltMixingStationClientRecipeViewModel>();
        CreateMap<CreateEditAsphaltMixingStationClientRecipeViewModel, CreateUpdateAsphaltMixingStationClientRecipeDto>();

        CreateMap<AsphaltMixingStationRecordDto, AsphaltMixingStationRecordViewModel>();
        // The record pair ends differently: the record view model maps to the close-record input
        // rather than to a create/update DTO.
        CreateMap<AsphaltMixingStationRecordViewModel, CloseAsphaltMixingStationRecordDto>();
    }
}
