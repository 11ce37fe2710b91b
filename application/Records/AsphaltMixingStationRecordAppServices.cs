/*
 * Holds production records reported per plant unit, with one row per material of each batch,
 * served by two app services. The record service lists records with their unit's name; a null
 * ClientId or IsAlarm in the filter leaves that field unfiltered. It also closes a record and
 * recomputes IsAlarm for all of a unit's records. The detail service joins material rows to the
 * records that pass a filter. In this file IsAlarm changes only in RefreshAlarmStateAsync.
 */
using System.Linq.Expressions;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.AsphaltMixingStation.EntityFrameworkCore;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Records;

/// <summary>A production batch, as a plant's device reports it, with its alarm and closing state.</summary>
public class AsphaltMixingStationRecord : CloseAsphaltMixingStationRecordDto
{
    public Guid Id { get; set; }

    public Guid ClientId { get; set; }

    public DateTime ProductionDate { get; set; }

    public double EachQty { get; set; }

    public double AsphaltContent { get; set; }

    public double Temperature { get; set; }

    public bool IsAlarm { get; set; }
}

/// <summary>The quantity of one material in a record's batch.</summary>
public class AsphaltMixingStationDetail
{
    public Guid Id { get; set; }

    public Guid RecordId { get; set; }

    public string Name { get; set; }

    public double Qty { get; set; }
}

public interface IAsphaltMixingStationRecordAppService
{
    Task<AsphaltMixingStationRecordDto> GetAsync(Guid id);

    Task<List<AsphaltMixingStationRecordDto>> GetListAsync(GetAsphaltMixingStationRecordListDto input);

    Task CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input);

    Task RefreshAlarmStateAsync(Guid clientId);
}

public interface IAsphaltMixingStationDetailAppService
{
    Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId);

    Task<List<AsphaltMixingStationDetailDto>> GetReportListAsync(GetAsphaltMixingStationDetailReportDto input);
}

public class AsphaltMixingStationRecordAppService(AsphaltMixingStationDbContext db, IMapper mapper)
    : IAsphaltMixingStationRecordAppService, ITransientDependency
{
    /// <summary>
    /// Single throws when no record has the id, and also when the record's unit is missing, since
    /// ListAsync's join drops it.
    /// </summary>
    public async Task<AsphaltMixingStationRecordDto> GetAsync(Guid id) =>
        (await ListAsync(db.Records.Where(r => r.Id == id))).Single();

    /// <summary>Newest first.</summary>
    public Task<List<AsphaltMixingStationRecordDto>> GetListAsync(GetAsphaltMixingStationRecordListDto input) =>
        ListAsync(db.Records.Where(r => (input.ClientId == null || r.ClientId == input.ClientId) && (input.IsAlarm == null || r.IsAlarm == input.IsAlarm)));

    public async Task CloseAsync(Guid id, CloseAsphaltMixingStationRecordDto input)
    {
        // FindAsync returns the tracked record, so the copied fields are written by the save
        // below; record members the DTO lacks keep their values.
        mapper.Map(input, await db.Records.FindAsync(id));
        await db.SaveChangesAsync();
    }

    /// <summary>
    /// A record of the unit is an alarm when the unit has an alarm setting and the record's asphalt content or
    /// temperature lies outside that setting's bounds; without a setting none is.
    /// </summary>
    public async Task RefreshAlarmStateAsync(Guid clientId)
    {
        var client = await db.Clients.FindAsync(clientId);
        // FindAsync gives null for an AlarmSettingId that matches no setting, so a dangling id
        // clears every flag just as a missing one does.
        var setting = client.AlarmSettingId == null ? null : await db.AlarmSettings.FindAsync(client.AlarmSettingId);
        foreach (var record in await db.Records.Where(r => r.ClientId == clientId).ToListAsync())
        {
            // Bounds are inclusive. With content 4.5–5.5 and temperature 150–170, a record at 5.0
            // and 170 is no alarm, while one at 5.0 and 171 is.
            record.IsAlarm = setting != null
                && (record.AsphaltContent < setting.MinAsphaltContent || record.AsphaltContent > setting.MaxAsphaltContent
                    || record.Temperature < setting.MinRollerTemperature || record.Temperature > setting.MaxRollerTemperature);
        }
        // One save for all the unit's flags, which EF Core runs in a single transaction.
        await db.SaveChangesAsync();
    }

    /// <summary>Each record with its unit's name, newest first.</summary>
    private async Task<List<AsphaltMixingStationRecordDto>> ListAsync(IQueryable<AsphaltMixingStationRecord> records)
    {
        var rows = await (from record in records
                          join client in db.Clients on record.ClientId equals client.Id
                          orderby record.ProductionDate descending
                          select new { record, client.Name }).ToListAsync();
        return rows.Select(row => mapper.Map(row.record, new AsphaltMixingStationRecordDto { ClientName = row.Name })).ToList();
    }
}

public class AsphaltMixingStationDetailAppService(AsphaltMixingStationDbContext db)
    : IAsphaltMixingStationDetailAppService, ITransientDependency
{
    /// <summary>
    /// Returns the rows of the single record with this id; the list is empty when the id is unknown
    /// or the record has no materials.
    /// </summary>
    public Task<List<AsphaltMixingStationDetailDto>> GetAllListAsync(Guid recordId) => ListAsync(r => r.Id == recordId);

    /// <summary>The rows whose record lies in [StartTime, EndTime], of one unit or, with an empty id, of all.</summary>
    public Task<List<AsphaltMixingStationDetailDto>> GetReportListAsync(GetAsphaltMixingStationDetailReportDto input) =>
        ListAsync(r => (input.ClientId == Guid.Empty || r.ClientId == input.ClientId)
            && r.ProductionDate >= input.StartTime && r.ProductionDate <= input.EndTime);

    /// <summary>
    /// The filter stays an expression so EF Core translates it into SQL. Records without material
    /// rows drop out of the join, and rows are ordered by production date, then material name.
    /// </summary>
    private Task<List<AsphaltMixingStationDetailDto>> ListAsync(Expression<Func<AsphaltMixingStationRecord, bool>> recordFilter) =>
        (from record in db.Records.Where(recordFilter)
         join detail in db.Details on record.Id equals detail.RecordId
         orderby record.ProductionDate, detail.Name
         select new AsphaltMixingStationDetailDto
         {
             // Projected directly rather than mapped, so each row repeats its record's
             // ProductionDate and EachQty; a batch of three materials yields three rows sharing
             // them.
             Id = detail.Id,
             RecordId = record.Id,
             Name = detail.Name,
             Qty = detail.Qty,
             ProductionDate = record.ProductionDate,
             EachQty = record.EachQty
         }).ToListAsync();
}
