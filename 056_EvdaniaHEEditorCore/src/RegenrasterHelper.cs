/*
 * Entry points for showing a summed rain raster over a time span and for building a rain raster
 * animation. Both methods reject a span whose end is not after its start.
 */
using System;
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.RegenrasterAnimation;

namespace Evdania.HE_Editor.Core;

internal class RegenrasterHelper
{
    public static async Task ShowRegenraster(RegenrasterDO regenraster, DateTime start, DateTime end)
    {
        // Equal start and end times are also rejected.
        if (end <= start)
        {
            throw new ArgumentException(Properties.Resources.RegenrasterEndeMussSpaeterAlsStartSein);
        }
        // The wait cursor stays on until the awaited display finishes, or until an exception
        // leaves the using block.
        using (new WaitCursorHelper())
        {
            var rasterView = EditorManager.Manager.NetzansichtOwner?.GetView() as IRasterView;
            // The times are formatted by DateTime.ToString under the current culture.
            var caption = $"{Properties.Resources.RasterbildSumme} {regenraster.Name} ({start} - {end})";
            // Without a view owner, or when the view is not an IRasterView, the method returns
            // without showing anything.
            if (rasterView != null)
            {
                await rasterView.ShowRegenraster(regenraster, start, end, caption);
            }
        }
    }

    public static async Task CreateRegenrasterAnimation(RegenrasterDO regenraster, DateTime start, DateTime end)
    {
        if (end <= start)
        {
            throw new ArgumentException(Properties.Resources.RegenrasterEndeMussSpaeterAlsStartSein);
        }

        // The work is delegated to the animation singleton, and no wait cursor is shown.
        await RegenrasterAnimation.RegenrasterAnimation.Instance.CreateRegenrasterAnimation(regenraster, start, end);
    }
}
