/*
 * Base for app services that get, create and update one entity type through the shared DbContext
 * and AutoMapper; derived classes add their own list queries and may override GetAsync.
 */
using AutoMapper;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

namespace Zalvotia.Ics.AsphaltMixingStation;

/// <summary>Get, create and update of one entity type, mapped with AutoMapper.</summary>
public abstract class AsphaltMixingStationCrudAppService<TEntity, TEntityDto, TCreateUpdateDto>(AsphaltMixingStationDbContext db, IMapper mapper)
    where TEntity : class
{
    protected AsphaltMixingStationDbContext Db { get; } = db;

    protected IMapper Mapper { get; } = mapper;

    public virtual async Task<TEntityDto> GetAsync(Guid id) => Mapper.Map<TEntityDto>(await Db.FindAsync<TEntity>(id));

    public async Task CreateAsync(TCreateUpdateDto input)
    {
        // The mapped entity is only tracked as Added here; nothing reaches the database until
        // SaveChangesAsync.
        Db.Add(Mapper.Map<TEntity>(input));
        await Db.SaveChangesAsync();
    }

    public async Task UpdateAsync(Guid id, TCreateUpdateDto input)
    {
        // Maps onto the tracked entity in place, so change tracking sees the new values and the
        // save writes them.
        Mapper.Map(input, await Db.FindAsync<TEntity>(id));
        await Db.SaveChangesAsync();
    }
}
