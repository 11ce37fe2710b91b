/*
 * Backs the record detail modal. On GET it loads one record by its bound Id, then the station unit
 * named by that record's ClientId, then every detail row for the record. The view formats detail
 * rows as percentages through GetBFB.
 */
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord;

public partial class DetailModalModel : AsphaltMixingStationPageModel
{
    /// <summary>
    /// Bound from the query string on GET and posted back through a hidden input.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    public AsphaltMixingStationRecordDto RecordData;

    public List<AsphaltMixingStationDetailDto> DetailList;

    private readonly IAsphaltMixingStationRecordAppService _service;

    private readonly IAsphaltMixingStationDetailAppService _detailService;

    public DetailModalModel(IAsphaltMixingStationRecordAppService service, IAsphaltMixingStationDetailAppService detailService)
    {
        _service = service;
        _detailService = detailService;
    }

    public virtual async Task OnGetAsync()
    {
        RecordData = await _service.GetAsync(Id).ConfigureAwait(false);
        // Must follow the record lookup, since the unit's id comes from the loaded record.
        AsphaltMixingStation = await _asphaltMixingStationAppService.GetAsync(RecordData.ClientId);
        // The detail rows are fetched with the record Id, not the client id.
        DetailList = await _detailService.GetAllListAsync(Id).ConfigureAwait(false);
    }

    /// <summary>
    /// Returns qty as a percentage of eachQty with one decimal, for example qty 12.5 and eachQty 50
    /// give 12.5*100/50 = "25.0%". A zero or negative eachQty yields "-" instead of dividing.
    /// </summary>
    public string GetBFB(double eachQty, double qty)
    {
        if (eachQty <= 0)
        {
            return "-";
        }
        return (qty * 100 / eachQty).ToString("0.0") + "%";
    }
}
