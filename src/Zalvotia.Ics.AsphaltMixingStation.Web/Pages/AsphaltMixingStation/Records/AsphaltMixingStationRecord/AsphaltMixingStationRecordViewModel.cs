/*
 * Holds the form fields for closing an asphalt mixing station record: closed flag, closer, close
 * time, reason, treatment method and result. The Display names are resource keys for labels, and
 * the Required marks drive model validation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

// ReSharper disable once CheckNamespace
namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.AsphaltMixingStation.Records.AsphaltMixingStationRecord
{
    //For More info: https://docs.abp.io/en/abp/latest/UI/AspNetCore/Tag-Helpers/Form

    public class AsphaltMixingStationRecordViewModel
    {
        [Display(Name = "AsphaltMixingStationRecordIsClosed")]public bool IsClosed { get; set; }

        /// <summary>
        /// Uses the same display key as CloserName, so both get the same label; it is nullable and
        /// not required, so it may bind as null.
        /// </summary>
        [Display(Name = "AsphaltMixingStationRecordCloserName")]public Guid? CloserId { get; set; }

        [Display(Name = "AsphaltMixingStationRecordCloserName")][Required]public string CloserName { get; set; }

        [Display(Name = "AsphaltMixingStationRecordCloseTime")][Required]public DateTime CloseTime { get; set; }

        /// <summary>
        /// Required strings such as this one fail validation when posted empty.
        /// </summary>
        [Display(Name = "AsphaltMixingStationRecordReason")][Required]public string Reason { get; set; }

        [Display(Name = "AsphaltMixingStationRecordTreatmentMethod")][Required]public string TreatmentMethod { get; set; }

        [Display(Name = "AsphaltMixingStationRecordResult")][Required]public string Result { get; set; }
    }
}
