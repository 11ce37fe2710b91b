/*
 * Input and read shapes for plant units and their recipes. The entities inherit the input shapes,
 * so every field here is also an entity field. Each read DTO adds Id, and the recipe one also adds
 * ClientName, which the recipe service fills from the unit.
 */
using Zalvotia.Ics.Roller.Enums;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

public class CreateUpdateAsphaltMixingStationClientDto
{
    public string Name { get; set; }

    public string DeviceNo { get; set; }

    public string TempDeviceNo { get; set; }

    public string PhoneNumbers { get; set; }

    /// <summary>
    /// When null, or when it names no existing setting, RefreshAlarmStateAsync clears IsAlarm on
    /// all of the unit's records.
    /// </summary>
    public Guid? AlarmSettingId { get; set; }

    public Guid? MessageGroupId { get; set; }

    public Guid? MessageGroupId_C { get; set; }

    public Guid? MessageGroupId_Z { get; set; }

    public Guid? MessageGroupId_G { get; set; }

    public string Remark { get; set; }

    public bool IsAutoRecipe { get; set; }
}

public class AsphaltMixingStationClientDto : CreateUpdateAsphaltMixingStationClientDto
{
    public Guid Id { get; set; }
}

public class CreateUpdateAsphaltMixingStationClientRecipeDto
{
    /// <summary>
    /// Must name an existing unit for the recipe to appear in the recipe service's results, which
    /// inner-join on it.
    /// </summary>
    public Guid ClientId { get; set; }

    public string Recipe { get; set; }

    public string AutoSettings { get; set; }

    public RollerLayerIndex LayerIndex { get; set; }

    /// <summary>
    /// RefreshAlarmStateAsync checks records against the unit's alarm setting only; these recipe
    /// bounds are not used there.
    /// </summary>
    public double MaxAsphaltContent { get; set; }

    public double MinAsphaltContent { get; set; }

    public double MaxRollerTemperature { get; set; }

    public double MinRollerTemperature { get; set; }

    public double YouShiBi { get; set; }

    public double YouShiBiFC { get; set; }

    public double YouShiBiFZ { get; set; }

    public double YouShiBiFG { get; set; }

    public double YouShiBiC { get; set; }

    public double YouShiBiZ { get; set; }

    public double YouShiBiG { get; set; }

    public double GuLiaoFC { get; set; }

    public double GuLiaoFZ { get; set; }

    public double GuLiaoFG { get; set; }

    public double GuLiaoC { get; set; }

    public double GuLiaoZ { get; set; }

    public double GuLiaoG { get; set; }

    public double KuangFenFC { get; set; }

    public double KuangFenFZ { get; set; }

    public double KuangFenFG { get; set; }

    public double KuangFenC { get; set; }

    public double KuangFenZ { get; set; }

    public double KuangFenG { get; set; }

    public string Remark { get; set; }
}

public class AsphaltMixingStationClientRecipeDto : CreateUpdateAsphaltMixingStationClientRecipeDto
{
    public Guid Id { get; set; }

    public string ClientName { get; set; }
}
