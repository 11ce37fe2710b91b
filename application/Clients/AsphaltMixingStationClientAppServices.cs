/*
 * Keeps plant units and their mix recipes, each served by an app service built on
 * AsphaltMixingStationCrudAppService, which supplies create and update. Units are listed by name,
 * up to MaxResultCount. Recipes are always read with their unit's name. GetAsync and the per-unit
 * list both go through ListAsync, which joins each recipe to its unit in the database and then
 * maps it onto a DTO that already holds the name.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.Clients.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

namespace Zalvotia.Ics.AsphaltMixingStation.Clients;

/// <summary>A plant unit.</summary>
public class AsphaltMixingStationClient : CreateUpdateAsphaltMixingStationClientDto
{
    public Guid Id { get; set; }
}

/// <summary>A mix recipe of one plant unit.</summary>
public class AsphaltMixingStationClientRecipe : CreateUpdateAsphaltMixingStationClientRecipeDto
{
    public Guid Id { get; set; }
}

public interface IAsphaltMixingStationClientAppService
{
    Task<AsphaltMixingStationClientDto> GetAsync(Guid id);

    Task<PagedResultDto<AsphaltMixingStationClientDto>> GetListAsync(PagedAndSortedResultRequestDto input);

    Task CreateAsync(CreateUpdateAsphaltMixingStationClientDto input);

    Task UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationClientDto input);
}

public interface IAsphaltMixingStationClientRecipeAppService
{
    Task<AsphaltMixingStationClientRecipeDto> GetAsync(Guid id);

    Task<List<AsphaltMixingStationClientRecipeDto>> GetListAsync(Guid clientId);

    Task CreateAsync(CreateUpdateAsphaltMixingStationClientRecipeDto input);

    Task UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationClientRecipeDto input);
}

public class AsphaltMixingStationClientAppService(AsphaltMixingStationDbContext db, IMapper mapper)
    : AsphaltMixingStationCrudAppService<AsphaltMixingStationClient, AsphaltMixingStationClientDto, CreateUpdateAsphaltMixingStationClientDto>(db, mapper),
        IAsphaltMixingStationClientAppService, ITransientDependency
{
    /// <summary>The first MaxResultCount units by name.</summary>
    public async Task<PagedResultDto<AsphaltMixingStationClientDto>> GetListAsync(PagedAndSortedResultRequestDto input) => new()
    {
        Items = Mapper.Map<List<AsphaltMixingStationClientDto>>(await Db.Clients.OrderBy(c => c.Name).Take(input.MaxResultCount).ToListAsync())
    };
}

/// <summary>
/// ClientId in create and update input is written as given; this class does not check that the unit
/// exists.
/// </summary>
public class AsphaltMixingStationClientRecipeAppService(AsphaltMixingStationDbContext db, IMapper mapper)
    : AsphaltMixingStationCrudAppService<AsphaltMixingStationClientRecipe, AsphaltMixingStationClientRecipeDto, CreateUpdateAsphaltMixingStationClientRecipeDto>(db, mapper),
        IAsphaltMixingStationClientRecipeAppService, ITransientDependency
{
    /// <summary>
    /// Replaces the base FindAsync so the result carries ClientName. Single throws when no recipe
    /// has the id, or when the recipe's unit is missing, because the join then drops it.
    /// </summary>
    public override async Task<AsphaltMixingStationClientRecipeDto> GetAsync(Guid id) =>
        (await ListAsync(Db.Recipes.Where(r => r.Id == id))).Single();

    /// <summary>
    /// An unknown clientId, or a unit without recipes, gives an empty list rather than an error.
    /// </summary>
    public Task<List<AsphaltMixingStationClientRecipeDto>> GetListAsync(Guid clientId) =>
        ListAsync(Db.Recipes.Where(r => r.ClientId == clientId));

    /// <summary>Each recipe with its unit's name.</summary>
    private async Task<List<AsphaltMixingStationClientRecipeDto>> ListAsync(IQueryable<AsphaltMixingStationClientRecipe> recipes)
    {
        // Inner join on ClientId, sorted by the Recipe string. Only the recipe entity and the
        // unit's Name are loaded, and mapping happens after the rows are in memory.
        var rows = await (from recipe in recipes
                          join client in Db.Clients on recipe.ClientId equals client.Id
                          orderby recipe.Recipe
                          select new { recipe, client.Name }).ToListAsync();
        // Each new DTO starts with ClientName set, and the map fills in the recipe's fields and Id
        // around it.
        return rows.Select(row => Mapper.Map(row.recipe, new AsphaltMixingStationClientRecipeDto { ClientName = row.Name })).ToList();
    }
}
