/*
 * Part of the detail modal's page model; it holds the unit DTO for the view and reaches the unit
 * app service lazily.
 */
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
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord
{
    /// <summary>
    /// Read-only page model for the record detail modal.
    /// </summary>
    public partial class DetailModalModel : AsphaltMixingStationPageModel
    {
        /// <summary>
        /// Holds no value until assigned; this part does not assign it.
        /// </summary>
        public AsphaltMixingStationClientDto AsphaltMixingStation { get; set; }

        /// <summary>
        /// Resolved through LazyServiceProvider each time it is read rather than taken in the
        /// constructor, so the page model can be built without it.
        /// </summary>
        private IAsphaltMixingStationClientAppService _asphaltMixingStationAppService =>
            LazyServiceProvider.LazyGetRequiredService<IAsphaltMixingStationClientAppService>();
    }
}
