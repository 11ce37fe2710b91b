/*
 * Form model for creating or editing one client's recipe. It carries the owning client's Id and
 * name, recipe text, automatic settings, a layer index and a remark. It also carries four limits
 * for asphalt content and roller temperature. The remaining doubles form three groups: YouShiBi
 * has a base value plus six suffixed variants, while GuLiao and KuangFen have six each. The
 * suffixes are FC, FZ, FG, C, Z and G.
 */
namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe.ViewModels;

using Zalvotia.Ics.Roller.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

public class CreateEditAsphaltMixingStationClientRecipeViewModel
{
    /// <summary>
    /// Travels as a hidden field so a post keeps the recipe tied to the same client.
    /// </summary>
    [HiddenInput]
    [Display(Name = "AsphaltMixingStationClientRecipeClientId")]
    public Guid ClientId { get; set; }
    /// <summary>
    /// Shown for reference only and not editable. It uses the same display key as ClientId.
    /// </summary>
    [ReadOnlyInput]
    [Display(Name = "AsphaltMixingStationClientRecipeClientId")]
    public string ClientName { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeRecipe")]
    public string Recipe { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeAutoSettings")]
    public string AutoSettings { get; set; }

    /// <summary>
    /// The type comes from the roller module's enums, so its allowed values are defined there.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientRecipeLayerIndex")]
    public RollerLayerIndex LayerIndex { get; set; }

    /// <summary>
    /// These four limits are hidden fields, so they go through the form unchanged and are posted
    /// back as they were loaded. A missing field binds as 0.
    /// </summary>
    [HiddenInput]
    [Display(Name = "AsphaltMixingStationClientRecipeMaxAsphaltContent")]
    public double MaxAsphaltContent { get; set; }

    [HiddenInput]
    [Display(Name = "AsphaltMixingStationClientRecipeMinAsphaltContent")]
    public double MinAsphaltContent { get; set; }

    [HiddenInput]
    [Display(Name = "AsphaltMixingStationClientRecipeMaxRollerTemperature")]
    public double MaxRollerTemperature { get; set; }

    [HiddenInput]
    [Display(Name = "AsphaltMixingStationClientRecipeMinRollerTemperature")]
    public double MinRollerTemperature { get; set; }

    /// <summary>
    /// No range or required attributes are set on the group values, so any double, including 0 or a
    /// negative number, is accepted here.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBi")]
    public double YouShiBi { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBiFC")]
    public double YouShiBiFC { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBiFZ")]
    public double YouShiBiFZ { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBiFG")]
    public double YouShiBiFG { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBiC")]
    public double YouShiBiC { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBiZ")]
    public double YouShiBiZ { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeYouShiBiG")]
    public double YouShiBiG { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeGuLiaoFC")]
    public double GuLiaoFC { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeGuLiaoFZ")]
    public double GuLiaoFZ { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeGuLiaoFG")]
    public double GuLiaoFG { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeGuLiaoC")]
    public double GuLiaoC { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeGuLiaoZ")]
    public double GuLiaoZ { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeGuLiaoG")]
    public double GuLiaoG { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeKuangFenFC")]
    public double KuangFenFC { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeKuangFenFZ")]
    public double KuangFenFZ { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeKuangFenFG")]
    public double KuangFenFG { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeKuangFenC")]
    public double KuangFenC { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeKuangFenZ")]
    public double KuangFenZ { get; set; }

    [Display(Name = "AsphaltMixingStationClientRecipeKuangFenG")]
    public double KuangFenG { get; set; }

    /// <summary>
    /// Rendered as a four-row text area rather than a single-line input.
    /// </summary>
    [Display(Name = "AsphaltMixingStationClientRecipeRemark")]
    [TextArea(Rows = 4)]
    public string Remark { get; set; }
}
