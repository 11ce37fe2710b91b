/*
 * Page model whose GET handler does no work and loads no data.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.AsphaltMixingStation.Web.Pages.Alarms.AsphaltMixingStationAlarmSetting;

public class IndexModel : AsphaltMixingStationPageModel
{
    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}
