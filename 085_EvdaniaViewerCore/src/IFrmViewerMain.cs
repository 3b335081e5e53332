using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using HEManagerInterface;
using Evdania.Viewer.ManagerInterface;
using Evdania.Gis.Interfaces;

namespace Evdania.Viewer.Core
{

    /// <summary>
    /// Interface ViewerMain form
    /// </summary>
    public interface IFrmViewerMain : IDockPageContainer, IFrmMain
    {
        /// <summary>
        /// Cursor
        /// </summary>
        new Cursor Cursor { get; set; }

        /// <summary>
        /// Setzt die Menüliste der letzten geöffneten Dateien
        /// </summary>
        /// <param name="lastFiles">Stringlist der Pfade</param>
        void SetLastFiles(StringCollection lastFiles);

        /// <summary>
        /// Setzt die Menüliste der letzten geöffneten Dateien
        /// </summary>
        /// <param name="lastFiles">Stringlist der Pfade</param>
        /// <remarks>Nachdem wir in LetztesDBMenuItem auch eine Pfad/Produktname Unterscheidung treffen müssen, sind wir mit dieser
        /// Schnittstellenänderung leider inkompatibel (schließlich gibt es eine Map zwischen LetztesDBMenuItem und dem vom Manager
        /// benutzten Listenwerten). Wir müssen also wieder davon ausgehen, daß wir über die Version des Managers wissen müssen, was 
        /// gerade verwendet wird, (Kalk/HEManager, Extran/EnEngine) und uns deshalb die entsprechende Pfaddatei laden müssen.</remarks>
        void SetLastFilesv2(StringCollection lastFiles);

        /// <summary>
        /// erhebt das Formular nach vorne
        /// </summary>
        void Activate();

        /// <summary>
        /// Selects the product by its name string, so the value has to match the names the main
        /// form knows.
        /// </summary>
        void SetProduktSelected(string produktname);

        /// <summary>
        /// Read-only flag the main form exposes to its callers.
        /// </summary>
        bool IsGLmitKonstanten { get; }

        IGoViewNetzansicht Netzansicht { get; }

        IMapProperties MapAnsicht { get; }

        /// <summary>
        /// Toggle Setzung des Flags, dass Route mit 0-Koordinaten-Shapes ignoriert werden soll
        /// (Standardverhalten ist, daß Fehler gezeigt wird, der Fehlercheck also nicht ignoriert wird).
        /// </summary>
        /// <param name="isChecked"></param>
        void Toggle0KoordsIgnoreChecked(bool isChecked);

        /// <summary>
        /// The parameterless form flips the current state; the overload sets an explicit state, and
        /// force lets the caller request the update even when the state would not change.
        /// </summary>
        void ToggleShowEinfaerbungen();

        void ToggleShowEinfaerbungen(bool isChecked, bool force = false);

        /// <summary>
        /// Reports whether colorings are shown, kept apart from the button state in
        /// IsBtnEinfaerbungenAnzeugenOn.
        /// </summary>
        bool IsShowEinfaerbungenOn { get; }

        bool IsBtnEinfaerbungenAnzeugenOn { get; }
        /// <summary>
        /// Swaps the database the main form works on.
        /// </summary>
        void SetzeAktuelleDatenbank(DatenbankManager db);

        bool IsZoomToolOn { get; }

        /// <summary>
        /// Setters for the status bar texts; UpdateLabelFehlerStatus recomputes its label instead
        /// of taking text.
        /// </summary>
        void SetLabelAnzahlText(string text);
        void SetInfoText(string text);
        void UpdateLabelFehlerStatus();

        void SetGruppenfilter();
    }
}
