/*
 * Drives the unit, recipe and alarm-setting pages over HTTP, each test on its own HostFactory.
 * Form posts go through PostModalAsync with the field names the modals bind (ViewModel.* and Id).
 * Results are read back either from the app services that factory.Get returns or from the HTML of
 * the list pages. One test seeds a unit with an alarm setting, and its records, to check which
 * records a refresh marks.
 */
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.AsphaltMixingStation.Alarms;
using Zalvotia.Ics.AsphaltMixingStation.Clients;
using Zalvotia.Ics.AsphaltMixingStation.Records;
using Zalvotia.Ics.AsphaltMixingStation.Records.Dtos;

namespace Zalvotia.Ics.AsphaltMixingStation.Tests;

public class ClientTests
{
    private const string Units = "/AsphaltMixingStation/Clients/AsphaltMixingStationClient";

    [Fact]
    public async Task Unit_is_created_then_edited_through_its_modals()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        var group = "6f1c2a4e-0b3d-4c5e-9a7f-1d2e3f4a5b02";

        await factory.PostModalAsync(client, Units + "/CreateModal", new() { ["ViewModel.Name"] = "一号机组", ["ViewModel.DeviceNo"] = "D1" });
        // Single throws unless exactly one unit is listed, so this also checks that the create
        // stored one.
        var unit = (await factory.Get<IAsphaltMixingStationClientAppService>().GetListAsync(new PagedAndSortedResultRequestDto())).Items.Single();
        // Remark carries a line break to check that it survives the text area, and IsAutoRecipe is
        // posted as the text true, the value a checked box submits.
        var response = await factory.PostModalAsync(client, $"{Units}/EditModal?id={unit.Id}", new()
        {
            ["Id"] = unit.Id.ToString(), ["ViewModel.Name"] = "一号", ["ViewModel.DeviceNo"] = "D1",
            ["ViewModel.MessageGroupId_C"] = group, ["ViewModel.Remark"] = "a\nb", ["ViewModel.IsAutoRecipe"] = "true"
        });

        Assert.Equal(204, (int)response.StatusCode);
        Assert.Contains("<td>一号</td>", await client.GetStringAsync(Units));
        var edited = await factory.Get<IAsphaltMixingStationClientAppService>().GetAsync(unit.Id);
        Assert.Equal((Guid.Parse(group), "a\nb", true), (edited.MessageGroupId_C, edited.Remark, edited.IsAutoRecipe));
    }

    [Fact]
    public async Task Refresh_marks_the_units_records_outside_its_alarm_setting_and_only_them()
    {
        using var factory = new HostFactory();
        // Alarm bounds: asphalt content 4 to 5 and roller temperature 150 to 170.
        var setting = new AsphaltMixingStationAlarmSetting { Id = Guid.NewGuid(), MinAsphaltContent = 4, MaxAsphaltContent = 5, MinRollerTemperature = 150, MaxRollerTemperature = 170 };
        var unit = new AsphaltMixingStationClient { Id = Guid.NewGuid(), Name = "u", AlarmSettingId = setting.Id };
        var other = new AsphaltMixingStationClient { Id = Guid.NewGuid(), Name = "o" };
        // Record takes the unit id, then asphalt content, then temperature. The first two sit
        // exactly on the bounds and must stay unmarked, so a bound counts as inside. The next four
        // each step just past one bound. The last belongs to the other unit, which has no alarm
        // setting.
        var records = new[]
        {
            HostFactory.Record(unit.Id, 4, 150), HostFactory.Record(unit.Id, 5, 170), HostFactory.Record(unit.Id, 3.9), HostFactory.Record(unit.Id, 5.1),
            HostFactory.Record(unit.Id, temperature: 149), HostFactory.Record(unit.Id, temperature: 171), HostFactory.Record(other.Id, 9, 0)
        };
        // Marked beforehand, so the first refresh shows whether another unit's marks are left
        // alone.
        records[^1].IsAlarm = true;
        factory.Seed([setting, unit, other, .. records]);
        var client = factory.CreateClient();
        async Task<bool[]> RefreshAsync(Guid id)
        {
            await factory.PostModalAsync(client, $"{Units}/RefreshCheckStateModal?id={id}", new() { ["ViewModel.Id"] = id.ToString() });
            var list = await factory.Get<IAsphaltMixingStationRecordAppService>().GetListAsync(new GetAsphaltMixingStationRecordListDto());
            return records.Select(r => list.Single(dto => dto.Id == r.Id).IsAlarm).ToArray();
        }

        Assert.Equal(new[] { false, false, true, true, true, true, true }, await RefreshAsync(unit.Id));
        // Refreshing the unit without a setting clears its record's mark, and the first unit's
        // marks stay.
        Assert.Equal(new[] { false, false, true, true, true, true, false }, await RefreshAsync(other.Id));
    }

    [Fact]
    public async Task Recipe_is_created_for_a_unit_then_edited()
    {
        using var factory = new HostFactory();
        var unit = new AsphaltMixingStationClient { Id = Guid.NewGuid(), Name = "一号机组" };
        factory.Seed(unit);
        var client = factory.CreateClient();
        var recipes = "/AsphaltMixingStation/Clients/AsphaltMixingStationClientRecipe";

        // TagBuilder writes attributes sorted by name, which puts readonly, type and value side by
        // side in this order.
        Assert.Contains("readonly=\"readonly\" type=\"text\" value=\"一号机组\"", await client.GetStringAsync($"{recipes}/CreateModal?ClientId={unit.Id}"));
        await factory.PostModalAsync(client, $"{recipes}/CreateModal?ClientId={unit.Id}", new()
        {
            ["ViewModel.ClientId"] = unit.Id.ToString(), ["ViewModel.Recipe"] = "AC-13", ["ViewModel.LayerIndex"] = "Middle", ["ViewModel.YouShiBi"] = "4.8"
        });
        var recipe = (await factory.Get<IAsphaltMixingStationClientRecipeAppService>().GetListAsync(unit.Id)).Single();
        await factory.PostModalAsync(client, $"{recipes}/EditModal?id={recipe.Id}", new()
        {
            ["ViewModel.ClientId"] = unit.Id.ToString(), ["ViewModel.Recipe"] = "AC-20", ["ViewModel.LayerIndex"] = "Bottom"
        });

        // recipe was read before the edit, which posts no YouShiBi, so this checks the value the
        // create stored.
        Assert.Equal(4.8, recipe.YouShiBi);
        Assert.Matches("<td>AC-20</td>\\s*<td>Bottom</td>", await client.GetStringAsync($"{recipes}?ClientId={unit.Id}"));
    }

    [Fact]
    public async Task Alarm_setting_is_created_then_edited()
    {
        using var factory = new HostFactory();
        var client = factory.CreateClient();
        var settings = "/AsphaltMixingStation/Alarms/AsphaltMixingStationAlarmSetting";

        await factory.PostModalAsync(client, settings + "/CreateModal", new() { ["ViewModel.Name"] = "AC-13", ["ViewModel.MaxAsphaltContent"] = "5.5" });
        var setting = (await factory.Get<IAsphaltMixingStationAlarmSettingAppService>().GetListAsync(new PagedAndSortedResultRequestDto())).Items.Single();
        await factory.PostModalAsync(client, $"{settings}/EditModal?id={setting.Id}", new() { ["Id"] = setting.Id.ToString(), ["ViewModel.Name"] = "AC-20", ["ViewModel.MinRollerTemperature"] = "150" });

        // setting is the DTO read before the edit, so this checks the created maximum.
        Assert.Equal(5.5, setting.MaxAsphaltContent);
        // Two cells of any text lie between the name and 150, so the minimum roller temperature is
        // the row's fourth cell.
        Assert.Matches("<td>AC-20</td>(\\s*<td>[^<]*</td>){2}\\s*<td>150</td>", await client.GetStringAsync(settings));
    }
}
