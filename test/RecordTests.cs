/*
 * Tests of the record pages and APIs. xUnit builds a new instance per test, so each test gets its
 * own HostFactory, disposed afterwards, and two fresh units to seed. They cover listing and
 * filtering records, the detail modal's material shares, closing an alarm record and the detail
 * report's time range.
 */
using System.Net.Http.Json;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class RecordTests : IDisposable
{
    private readonly HostFactory _factory = new();
    private readonly AsphaltMixingStationClient _unit = new() { Id = Guid.NewGuid(), Name = "一号机组" };
    private readonly AsphaltMixingStationClient _other = new() { Id = Guid.NewGuid(), Name = "二号机组" };

    public void Dispose() => _factory.Dispose();

    [Fact]
    public async Task Records_api_lists_a_units_records_or_all_or_the_alarms_newest_first()
    {
        // Three records on consecutive days, the middle one on the other unit; only that one is
        // marked as an alarm.
        var records = new[] { HostFactory.Record(_unit.Id, date: "2026-12-13"), HostFactory.Record(_other.Id, date: "2026-12-14"), HostFactory.Record(_unit.Id, date: "2026-12-15") };
        records[1].IsAlarm = true;
        _factory.Seed([_unit, _other, .. records]);
        var client = _factory.CreateClient();
        async Task<Guid[]> ListAsync(string query) =>
            (await client.GetFromJsonAsync<List<AsphaltMixingStationRecordDto>>("/api/asphalt-mixing-station/records" + query)).Select(r => r.Id).ToArray();

        // Filtered to the first unit, newest first: the third record, then the first.
        Assert.Equal([records[2].Id, records[0].Id], await ListAsync("?clientId=" + _unit.Id));
        // An empty clientId applies no unit filter.
        Assert.Equal([records[2].Id, records[1].Id, records[0].Id], await ListAsync("?clientId="));
        Assert.Equal([records[1].Id], await ListAsync("?isAlarm=true"));
    }

    [Fact]
    public async Task Detail_modal_shows_the_unit_and_each_materials_share()
    {
        // The share is the detail quantity over the record's each quantity: 12.5 / 250 = 0.05,
        // shown as 5.0%. With an each quantity of 0, the cell shows - rather than dividing by
        // zero.
        var record = HostFactory.Record(_unit.Id, eachQty: 250);
        var empty = HostFactory.Record(_unit.Id, eachQty: 0);
        _factory.Seed(_unit, record, empty,
            new AsphaltMixingStationDetail { RecordId = record.Id, Name = "沥青", Qty = 12.5 },
            new AsphaltMixingStationDetail { RecordId = empty.Id, Name = "矿粉", Qty = 3 });
        var client = _factory.CreateClient();

        var html = await client.GetStringAsync("/AsphaltMixingStation/Records/AsphaltMixingStationRecord/DetailModal?id=" + record.Id);
        var emptyHtml = await client.GetStringAsync("/AsphaltMixingStation/Records/AsphaltMixingStationRecord/DetailModal?id=" + empty.Id);

        Assert.Contains("一号机组", html);
        Assert.Matches("沥青</th>\\s*<td>12.5</td>\\s*<td>5.0%</td>", html);
        Assert.Matches("矿粉</th>\\s*<td>3</td>\\s*<td>-</td>", emptyHtml);
    }

    [Fact]
    public async Task Closing_an_alarm_record_writes_its_fields()
    {
        var record = HostFactory.Record(_unit.Id);
        record.IsAlarm = true;
        _factory.Seed(_unit, record);
        var client = _factory.CreateClient();

        // CloseTime is sent in the datetime-local form and must come back as noon of that day.
        var response = await _factory.PostModalAsync(client, "/AsphaltMixingStation/Records/AsphaltMixingStationRecord/CloseModal?id=" + record.Id, new()
        {
            ["Id"] = record.Id.ToString(), ["ViewModel.IsClosed"] = "true", ["ViewModel.CloserName"] = "张三", ["ViewModel.CloseTime"] = "2026-12-15T12:00",
            ["ViewModel.Reason"] = "偏高", ["ViewModel.TreatmentMethod"] = "调整", ["ViewModel.Result"] = "正常"
        });

        Assert.Equal(204, (int)response.StatusCode);
        var closed = await _factory.Get<IAsphaltMixingStationRecordAppService>().GetAsync(record.Id);
        Assert.Equal((true, "张三", new DateTime(2026, 12, 15, 12, 0, 0), "偏高", "调整", "正常"),
            (closed.IsClosed, closed.CloserName, closed.CloseTime, closed.Reason, closed.TreatmentMethod, closed.Result));
    }

    [Fact]
    public async Task Detail_report_keeps_the_rows_within_the_range_edges_of_one_unit_or_all()
    {
        // Records one second before the start, on the start, on the end and one second after the
        // end, plus one mid-range on the other unit.
        var records = new[]
        {
            HostFactory.Record(_unit.Id, date: "2026-12-15 07:59:59"), HostFactory.Record(_unit.Id, date: "2026-12-15 08:00"),
            HostFactory.Record(_unit.Id, date: "2026-12-15 18:00"), HostFactory.Record(_unit.Id, date: "2026-12-15 18:00:01"),
            HostFactory.Record(_other.Id, date: "2026-12-15 12:00")
        };
        _factory.Seed([_unit, _other, .. records, .. records.Select(r => new AsphaltMixingStationDetail { RecordId = r.Id, Name = "沥青", Qty = 1 })]);
        var client = _factory.CreateClient();
        async Task<Guid[]> ReportAsync(string clientId) =>
            (await client.GetFromJsonAsync<List<AsphaltMixingStationDetailDto>>(
                $"/api/asphalt-mixing-station/details/report?clientId={clientId}&startTime=2026-12-15T08:00:00&endTime=2026-12-15T18:00:00"))
            .Select(d => d.RecordId).ToArray();

        // Both edges are inclusive, so only the records on the start and the end remain.
        Assert.Equal([records[1].Id, records[2].Id], await ReportAsync(_unit.Id.ToString()));
        // Across units, the report runs oldest first, unlike the newest-first records list.
        Assert.Equal([records[1].Id, records[4].Id, records[2].Id], await ReportAsync(""));
    }
}
