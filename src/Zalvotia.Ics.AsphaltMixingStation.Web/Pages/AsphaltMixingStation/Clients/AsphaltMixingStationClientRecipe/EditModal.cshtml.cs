/*
 * Backs the edit dialog for one client recipe. The GET loads the recipe by Id and maps it into the
 * form, and the POST maps the form back into an update input for that Id. Unlike the create
 * dialog, it derives from the general page model and its GET calls no base method.
 */
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe.ViewModels;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Clients.AsphaltMixingStationClientRecipe
{
    public class EditModalModel : AsphaltMixingStationPageModel
    {
        /// <summary>
        /// Bound on GET to pick the recipe, then posted back from a hidden field so that the update
        /// targets the same recipe.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditAsphaltMixingStationClientRecipeViewModel ViewModel { get; set; } = null!;

        private readonly IAsphaltMixingStationClientRecipeAppService _service;
        public EditModalModel(IAsphaltMixingStationClientRecipeAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<AsphaltMixingStationClientRecipeDto, CreateEditAsphaltMixingStationClientRecipeViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var input = ObjectMapper.Map<CreateEditAsphaltMixingStationClientRecipeViewModel, CreateUpdateAsphaltMixingStationClientRecipeDto>(ViewModel);
            await _service.UpdateAsync(Id, input);
            return NoContent();
        }
    }
}
