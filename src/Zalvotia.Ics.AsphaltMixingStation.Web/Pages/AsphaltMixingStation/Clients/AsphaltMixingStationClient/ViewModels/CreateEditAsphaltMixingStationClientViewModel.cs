/*
 * Form model for creating and editing an asphalt mixing station client; AutoMapper fills it from
 * the client DTO and maps it to the create/update input DTO. Name and DeviceNo are required, and
 * the rest may stay empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.MessageCenter.Web;
using Zalvotia.Ics.MessageCenter.Web.EasySelectors;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClient.ViewModels;

public class CreateEditAsphaltMixingStationClientViewModel
{
    /// <summary>
    /// Display names are localization keys, resolved through the resource that the web module
    /// registers for data annotations.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientName")]
    [Required]
    public string Name { get; set; }

    [Display(Name = "AsphaltMixingStationClientDeviceNo")]
    [Required]
    public string DeviceNo { get; set; }
    
    [Display(Name = "AsphaltMixingStationClientTempDeviceNo")]
    public string TempDeviceNo { get; set; }

    /// <summary>
    /// Hidden inputs: these values round-trip through the form without a visible editor.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientPhoneNumbers")]
    [HiddenInput]
    public string PhoneNumbers { get; set; }

    [Display(Name = "AsphaltMixingStationClientAlarmSettingId")]
    [HiddenInput]
    public Guid? AlarmSettingId { get; set; }

    [Display(Name = "AsphaltMixingStationClientMessageGroupId")]
    [HiddenInput]
    public Guid? MessageGroupId { get; set; }

    /// <summary>
    /// Each of the _C, _Z and _G groups gets its own selector; the list URL supplies the choices,
    /// and the by-id URL, with {id} filled in, loads the current selection.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientMessageGroupId_C")]
    [MessageGroupEasySelector(
        getListUrlTemplate: "/api/ics/message-center/users/group",
        getByIdUrlTemplate: "/api/ics/message-center/users/group/{id}"
    )]
    public Guid? MessageGroupId_C { get; set; }

    [Display(Name = "AsphaltMixingStationClientMessageGroupId_Z")]
    [MessageGroupEasySelector(
        getListUrlTemplate: "/api/ics/message-center/users/group",
        getByIdUrlTemplate: "/api/ics/message-center/users/group/{id}"
    )]
    public Guid? MessageGroupId_Z { get; set; }

    [Display(Name = "AsphaltMixingStationClientMessageGroupId_G")]
    [MessageGroupEasySelector(
        getListUrlTemplate: "/api/ics/message-center/users/group",
        getByIdUrlTemplate: "/api/ics/message-center/users/group/{id}"
    )]
    public Guid? MessageGroupId_G { get; set; }

    [Display(Name = "AsphaltMixingStationClientRemark")]
    [TextArea(Rows = 4)]
    public string Remark { get; set; }

    /// <summary>
    /// A checkbox that is left unchecked binds as false.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientIsAutoRecipe")]
    public bool IsAutoRecipe { get; set; }
}
