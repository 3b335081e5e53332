using System;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Interface Tabellen-Control
    /// </summary>
    public interface IEvdaniaTableControl
    {
        /// <summary>
        /// Zeigt Formularansicht an
        /// </summary>
        bool IsFormularOn { set; get; }

        /// <summary>
        /// C1-Grid der Tabelle ist frei zugreifbar
        /// </summary>
        C1TrueDBGrid Grid { get; }

        /// <summary>
        /// DataTable der Tabelle ist frei zugreifbar
        /// </summary>
        DataTable Table { get; }


        /// <summary>
        /// Window name that has to be unique per table control, so that windows can be told apart.
        /// </summary>
        string UniqueFenstername { get; }

        /// <summary>
        /// Faktoren der Columns, die mit einem Faktor multipliziert werden
        /// </summary>
        Dictionary<String, double> ColumnsMitFaktor { get; }

        /// <summary>
        /// When true, column properties are taken from the saved settings.
        /// </summary>
        bool DoSetColPropFromEinstellungen { get; set; }

        bool ShowAggregateValues { get; }

        /// <summary>
        /// Objekttyp, der mit dem Element angezeigt wird
        /// </summary>
        TypTabelleObjekttyp? Objekttyp { get; set; }

        /// <summary>
        /// Write-only texts for the table footer labels; only the database label can also be read
        /// back.
        /// </summary>
        string LabelAnzahlText { set; }
        string LabelDatenbankText { get; set; }

        string LabelGefiltertText { set; }

        /// <summary>
        /// Links the table's selection with the network view; see ISelectionTabelleNetz.
        /// </summary>
        SelectionTabelleNetz Selection { get; }

        /// <summary>
        /// Enable switches for the comparison, network-to-table and selection filter commands.
        /// </summary>
        void SetVergleichstabelleEnabled(bool value);

        void SetFilterNetz2TabelleEnabled(bool value);

        void SetFilterAufAuswahlEnabled(bool value);

        /// <summary>
        /// gibt den Tabellentitel zurück
        /// </summary>
        string Tabellentitel { get; }

        /// <summary>
        /// Setzt Bild und Tooltiptext der Anzeige am Formularansicht-Pfeil.
        /// </summary>
        void SetFormularansichtImageTooltiptext(Image image, string text);

		/// <summary>
		/// State the data view starts in for this table.
		/// </summary>
		DataViewEnum DataViewDefaultState { get; }

        /// <summary>
        /// Fills Table; display column settings and footer info build on the filled data, so they
        /// come after it.
        /// </summary>
        void FillDataTable();

        void SetWeitereGridDisplayColumnsEigenschaften();

        void SetTabellenfussInfos();

        ToolStripComboBox ComboBoxGruppen { get; }
        ToolStripButton ButtonNewGroup { get; }
        ToolStripMenuItem MenuItemNewGroup { get; }
        string Beschreibung { get; set; }
    }
}
