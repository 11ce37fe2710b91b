using Microsoft.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;

namespace Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;

/// <summary>
/// One table a DbSet, named after it. The plants' devices insert Records and Details.
/// </summary>
public class AsphaltMixingStationDbContext(DbContextOptions<AsphaltMixingStationDbContext> options) : DbContext(options)
{
    public DbSet<AsphaltMixingStationClient> Clients { get; set; }

    public DbSet<AsphaltMixingStationClientRecipe> Recipes { get; set; }

    public DbSet<AsphaltMixingStationAlarmSetting> AlarmSettings { get; set; }

    public DbSet<AsphaltMixingStationRecord> Records { get; set; }

    public DbSet<AsphaltMixingStationDetail> Details { get; set; }
}
