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
    : IAsphaltMixingStationClientAppService, ITransientDependency
{
    public async Task<AsphaltMixingStationClientDto> GetAsync(Guid id) =>
        mapper.Map<AsphaltMixingStationClientDto>(await db.Clients.FindAsync(id));

    /// <summary>The first MaxResultCount units by name.</summary>
    public async Task<PagedResultDto<AsphaltMixingStationClientDto>> GetListAsync(PagedAndSortedResultRequestDto input) => new()
    {
        Items = mapper.Map<List<AsphaltMixingStationClientDto>>(await db.Clients.OrderBy(c => c.Name).Take(input.MaxResultCount).ToListAsync())
    };

    public async Task CreateAsync(CreateUpdateAsphaltMixingStationClientDto input)
    {
        db.Clients.Add(mapper.Map<AsphaltMixingStationClient>(input));
        await db.SaveChangesAsync();
    }

    public async Task UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationClientDto input)
    {
        mapper.Map(input, await db.Clients.FindAsync(id));
        await db.SaveChangesAsync();
    }
}

public class AsphaltMixingStationClientRecipeAppService(AsphaltMixingStationDbContext db, IMapper mapper)
    : IAsphaltMixingStationClientRecipeAppService, ITransientDependency
{
    public async Task<AsphaltMixingStationClientRecipeDto> GetAsync(Guid id) =>
        (await ListAsync(db.Recipes.Where(r => r.Id == id))).Single();

    public Task<List<AsphaltMixingStationClientRecipeDto>> GetListAsync(Guid clientId) =>
        ListAsync(db.Recipes.Where(r => r.ClientId == clientId));

    public async Task CreateAsync(CreateUpdateAsphaltMixingStationClientRecipeDto input)
    {
        db.Recipes.Add(mapper.Map<AsphaltMixingStationClientRecipe>(input));
        await db.SaveChangesAsync();
    }

    public async Task UpdateAsync(Guid id, CreateUpdateAsphaltMixingStationClientRecipeDto input)
    {
        mapper.Map(input, await db.Recipes.FindAsync(id));
        await db.SaveChangesAsync();
    }

    /// <summary>Each recipe with its unit's name.</summary>
    private async Task<List<AsphaltMixingStationClientRecipeDto>> ListAsync(IQueryable<AsphaltMixingStationClientRecipe> recipes)
    {
        var rows = await (from recipe in recipes
                          join client in db.Clients on recipe.ClientId equals client.Id
                          orderby recipe.Recipe
                          select new { recipe, client.Name }).ToListAsync();
        return rows.Select(row => mapper.Map(row.recipe, new AsphaltMixingStationClientRecipeDto { ClientName = row.Name })).ToList();
    }
}
