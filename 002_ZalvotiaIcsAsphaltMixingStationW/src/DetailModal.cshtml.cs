using System;
using System.Threading.Tasks;
using Zalvotia.Ics.AsphaltMixingStation.Localization;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.Localization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;
using AutoMapper;
using System.Collections.Generic;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord
{
    /// <summary>
    /// Read-only page model for the record detail modal.
    /// </summary>
    public class DetailModalModel : AsphaltMixingStationPageModel
    {
        /// <summary>
        /// Bound on GET as well, because the modal page is loaded with a GET request that carries
        /// the record id.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        public AsphaltMixingStationRecordDto Entity { get; set; }

        public AsphaltMixingStationDto AsphaltMixingStation { get; set; }

        public ProductDto Product { get; set; }

        public List<AsphaltMixingStationDetailDto> Details { get; set; }
        
        public async Task OnGetAsync()
        {
            Entity = await _asphaltMixingStationRecordAppService.GetAsync(Id);

            // Must follow the record lookup, since the station and product ids come from the
            // loaded record.
            AsphaltMixingStation = await _asphaltMixingStationAppService.GetAsync(Entity.AsphaltMixingStationId);

            Product = await _productAppService.GetAsync(Entity.ProductId);

            Details = new List<AsphaltMixingStationDetailDto>();
        }
    }
}
