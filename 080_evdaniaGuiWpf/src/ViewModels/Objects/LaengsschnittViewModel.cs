using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Object dialog of a longitudinal section path (GipsLaengsschnittDO).
    /// </summary>
    internal partial class LaengsschnittViewModel : ObjectsViewModelBase<GipsLaengsschnittDO>
    {
        public LaengsschnittViewModel(EvdaniaSystem system, GipsLaengsschnittDO obj)
            : base(system, obj)
        {
        }

        public override string HelpId => string.Empty;

        /// <summary>
        /// Takes over the sections of the old Gips project configuration (PrjCfg). Its migration
        /// classes (Gips.Interface.Migration) are not in the tree: there is nothing to take over.
        /// </summary>
        public void MigrateOldLaengsschnitt()
        {
        }
    }
}
