namespace Zalvotia.Ics.AsphaltMixingStation.Localization;

/// <summary>
/// The module's texts: Localization/zh-Hans.json, embedded in this assembly.
/// </summary>
public class AsphaltMixingStationResource
{
}
