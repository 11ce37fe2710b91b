/*
 * Exposes two GET endpoints under api/asphalt-mixing-station that bind their filter from the query
 * string and pass it unchanged to an app service: records gives the filtered record list, and
 * details/report gives the material rows of a production-date range.
 */
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation;

/// <summary>The lists that the record, alarm record, report and home scripts fetch.</summary>
[Route("api/asphalt-mixing-station")]
public class AsphaltMixingStationController(
    IAsphaltMixingStationRecordAppService recordService,
    IAsphaltMixingStationDetailAppService detailService) : ControllerBase
{
    [HttpGet("records")]
    public Task<List<AsphaltMixingStationRecordDto>> GetRecordListAsync([FromQuery] GetAsphaltMixingStationRecordListDto input) =>
        recordService.GetListAsync(input);

    [HttpGet("details/report")]
    public Task<List<AsphaltMixingStationDetailDto>> GetDetailReportAsync([FromQuery] GetAsphaltMixingStationDetailReportDto input) =>
        detailService.GetReportListAsync(input);
}
