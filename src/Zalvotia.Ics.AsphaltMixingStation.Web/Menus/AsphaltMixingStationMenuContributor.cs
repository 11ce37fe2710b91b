/*
 * Builds the asphalt mixing station entry of the main navigation menu. ConfigureMenuAsync acts
 * only when the main menu is being built and hands off to ConfigureMainMenu. That method makes one
 * parent group, then adds up to five child links, each only when the current user holds its
 * permission. Labels come from the module's localization resource. The group is attached to the
 * menu only if at least one child made it in.
 */
using System.Threading.Tasks;
using Volo.Abp.UI.Navigation;
using Zalvotia.Ics.AsphaltMixingStation.Localization;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Menus;

public class AsphaltMixingStationMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Calls for any other menu, such as user or shortcut menus, return without changing
        // anything.
        if (context.Menu.Name == StandardMenus.Main)
        {
            await ConfigureMainMenu(context);
        }
    }

    private async Task ConfigureMainMenu(MenuConfigurationContext context)
    {
        var l = context.GetLocalizer<AsphaltMixingStationResource>();

        var group = new ApplicationMenuItem("AsphaltMixingStation", l["AsphaltMixingStation"], "~/AsphaltMixingStation", icon: "fa fa-globe");

        // Each permission check is awaited in turn, and a denied permission just skips its link.
        // The detail report link is checked against a permission name that is not the same as the
        // item's own name.
        if (await context.IsGrantedAsync("AsphaltMixingStation.Home"))
        {
            group.AddItem(new ApplicationMenuItem("AsphaltMixingStation.Home", l["Menu:Home"], url: "/AsphaltMixingStation/Home"));
        }
        if (await context.IsGrantedAsync("AsphaltMixingStation.AsphaltMixingStationRecord"))
        {
            group.AddItem(new ApplicationMenuItem("AsphaltMixingStation.AsphaltMixingStationRecord", l["Menu:AsphaltMixingStationRecord"], url: "/AsphaltMixingStation/Records/AsphaltMixingStationRecord"));
        }
        if (await context.IsGrantedAsync("AsphaltMixingStation.AsphaltMixingStationAlarmRecord"))
        {
            group.AddItem(new ApplicationMenuItem("AsphaltMixingStation.AsphaltMixingStationAlarmRecord", l["Menu:AsphaltMixingStationAlarmRecord"], url: "/AsphaltMixingStation/Records/AlarmRecord"));
        }
        if (await context.IsGrantedAsync("AsphaltMixingStation.AsphaltMixingStationReport.DetailReport"))
        {
            group.AddItem(new ApplicationMenuItem("AsphaltMixingStation.AsphaltMixingStationDetailReport", l["Menu:AsphaltMixingStationDetailReport"], url: "/AsphaltMixingStation/Reports/DetailReport"));
        }
        if (await context.IsGrantedAsync("AsphaltMixingStation.AsphaltMixingStationClient"))
        {
            group.AddItem(new ApplicationMenuItem("AsphaltMixingStation.AsphaltMixingStationClient", l["Menu:AsphaltMixingStationClient"], url: "/AsphaltMixingStation/Clients/AsphaltMixingStationClient"));
        }
        // If every check fails, the group is dropped, so a user with no granted permissions sees
        // no empty parent entry.
        if (group.Items.Count > 0)
            context.Menu.AddItem(group);
    }
}
