// Missing from the first commit (in no part), written from its caller GipsManager (the open dialog, Form, whose
// section is drawn again after the pipes of the section drawing changed: ShowLaengsschnitt): the older WinForms
// object dialog of a longitudinal section definition (GipsLaengsschnittDO) on 049's FrmObjektdialog; its section
// is drawn by the project as the WPF dialog's is (GipsProject.ShowLaengsschnitt).
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.Gips
{
    /// <summary>
    /// Objektdialog eines Längsschnitts.
    /// </summary>
    public class FrmGipsLaengsschnitt : FrmObjektdialog<GipsLaengsschnittDO>
    {
        /// <summary>Der geöffnete Längsschnittdialog (null, wenn keiner offen ist).</summary>
        public static FrmGipsLaengsschnitt Form { get; private set; }

        private readonly GipsProject projekt;

        public FrmGipsLaengsschnitt(GipsProject projekt)
        {
            this.projekt = projekt;
            Shown += (s, e) => Form = this;
            FormClosed += (s, e) => { if (Form == this) Form = null; };
        }

        /// <summary>
        /// Zeichnet den Längsschnitt der angezeigten Definition (neu).
        /// </summary>
        public void ShowLaengsschnitt()
        {
            if (currentEntity?.Pfad == null) return;
            TypLaengsschnitt tsl = new TypLaengsschnitt
            {
                Kantenliste = currentEntity.Pfad.Kantenliste.ToList(),
                Knotenliste = currentEntity.Pfad.Knotenliste.ToList()
            };
            projekt.ShowLaengsschnitt(currentEntity.Id, tsl);
        }
    }
}
