using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Linq;
using System.Windows.Input;

using CommunityToolkit.Mvvm.Input;

namespace Evdania.Laengsschnitt.Export
{
    /// <summary>
    /// ViewModel for the <see cref="Evdania.Laengsschnitt.Export.LaengsschnittView"/>
    /// </summary>
    public partial class LaengsschnittViewModel
    {

        /// <summary>
        /// Gets the <see cref="GipsLaengsschnittDO"/> to view
        /// </summary>
        public GipsLaengsschnittDO Laengsschnitt { get; }

        /// <summary>
        /// Gets the katalog used to build the schnitt items
        /// </summary>
        public Katalogdefinition Katalog { get; }

        /// <summary>
        /// Gets the command to open the objectdialog
        /// </summary>
        public ICommand ObjektdialogCommand { get; }

        /// <summary>
        /// Creates a new <see cref="LaengsschnittViewModel"/> with the passed in <see cref="GipsLaengsschnittDO"/> <paramref name="laengsschnitt"/> and katalog <paramref name="katalog"/>
        /// </summary>
        /// <param name="laengsschnitt">The <see cref="GipsLaengsschnittDO"/> this ViewModel represents</param>
        /// <param name="katalog">The katalog used to show the schnitt items</param>
        /// <exception cref="ArgumentNullException">Thrown if the passed in <paramref name="laengsschnitt"/> or <paramref name="katalog"/> is null</exception>
        public LaengsschnittViewModel(GipsLaengsschnittDO laengsschnitt, Katalogdefinition katalog)
        {
            // Both arguments are checked here so that the view can rely on Laengsschnitt and
            // Katalog never being null.
            Laengsschnitt = laengsschnitt ?? throw new ArgumentNullException(nameof(laengsschnitt));
            // The katalog is fixed for the lifetime of the view model; a different katalog needs a
            // new instance.
            Katalog = katalog ?? throw new ArgumentNullException(nameof(katalog));
            ObjektdialogCommand = new RelayCommand<string>(OpenObjektdialog);
        }

        /// <summary>
        /// Opens the object dialog of the element named by <paramref name="parameter"/> ("TypeName;ObjectName",
        /// as the canvas' context menu passes it) through the system's object dialog function.
        /// </summary>
        private void OpenObjektdialog(string parameter)
        {
            var parts = parameter?.Split(';');
            if (parts == null || parts.Length != 2)
            {
                return;
            }

            var objekt = Laengsschnitt.EvdaniaSystem.GetByName(parts[1]).OfType<EvdaniaObjektDO>().FirstOrDefault(o => o.GetType().Name == parts[0]);
            objekt?.ShowDialog();
        }
    }
}
