/*
 * Defines what a table view exposes: a C1TrueDBGrid with its DataTable, label texts, switches that
 * enable filter and comparison commands, and a Selection object, plus ISelectionTabelleNetz with
 * two methods that each return a bool.
 */
using System.Drawing;
using System.Collections.Generic;
using C1.Win.C1TrueDBGrid;
using System.Data;

namespace Evdania.Viewer
{

    public interface IEvdaniaTableControl
    {
        bool IsFormularOn { get; set; }
        C1TrueDBGrid Grid { get; }
        DataTable Table { get; }
        string UniqueFenstername { get; }
        /// <summary>
        /// Keyed by string with a double per entry; the indexer throws for a missing key, so use
        /// TryGetValue or ContainsKey.
        /// </summary>
        Dictionary<string, double> ColumnsMitFaktor { get; }
        bool DoSetColPropFromEinstellungen { get; set; }
        bool ShowAggregateValues { get; }
        /// <summary>
        /// Nullable, so null is a third state beside true and false.
        /// </summary>
        bool? IsKnotenTabelle { get; set; }
        /// <summary>
        /// Write-only: callers can set this label text but never read it back.
        /// </summary>
        string LabelAnzahlText { set; }
        string LabelDatenbankText { get; set; }
        /// <summary>
        /// Filter-Label
        /// </summary>
        string LabelGefiltertText { set; }
        void SetVergleichstabelleEnabled(bool value);

        void SetFilterNetz2TabelleEnabled(bool value);

        void SetFilterAufAuswahlEnabled(bool value);

        string Tabellentitel { get; }

        SelectionTabelleNetz Selection { get; }

        void SetFormularansichtImageTooltiptext(Image image, string text);

        DataViewEnum DataViewDefaultState { get; }

        void FillDataTable();

        void SetWeitereGridDisplayColumnsEigenschaften();

        void SetTabellenfussInfos();
    }

    public interface ISelectionTabelleNetz
    {
        bool FilterTabelle();

        bool SelectNetz();
    }
}
