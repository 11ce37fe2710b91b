/*
 * Empty ABP module: it declares no dependencies and configures nothing.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.AsphaltMixingStation.Web;

public class AsphaltMixingStationWebSharedModule : AbpModule
{
}
