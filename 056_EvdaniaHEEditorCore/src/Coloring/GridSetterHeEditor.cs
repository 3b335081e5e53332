/*
 * Supplies lookup tables for coloring grids in the editor. GetLookupTable maps an enum-based
 * coloring to display names and integer values from the catalog. GetLookupList lists the names of
 * a foreign object class from the ExtranSystem kept by the constructor. Both return null when the
 * coloring has no enum or class name.
 */
using Evdania.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using System.Data;
using System;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class GridSetterHeEditor : GridSetter
    {
        private ExtranSystem _extranSystem;

        public GridSetterHeEditor(ExtranSystem extranSystem)
        {
            this._extranSystem = extranSystem;
            // UseEditor is on only when EditorManager reports IsAcad as false.
            this.UseEditor = !EditorManager.Manager.IsAcad;
        }

        /// <summary>
        /// Gibt die Ersetzungstabelle für eine Einfärbung vom Typ Enum in der Datenbank zurück
        ///
        /// Spalten: Wert, Name (siehe <see cref="GridSetterErgebnis.GetLookupTable"/>)
        /// </summary>
        /// <param name="einf">Die Einfärbung für Enum.</param>
        /// <returns>Die Ersetzungstabelle</returns>
        protected override DataTable GetLookupTable(IEinfaerbung einf)
        {
            // Only an Einfaerbung2DO carries the enum name; any other coloring type yields null.
            var ein = einf as Einfaerbung2DO;
            if (ein == null)
            {
                return null;
            }

            EinfaerbungHeEditor einfHE = new EinfaerbungHeEditor(ein);
            if (string.IsNullOrWhiteSpace(einfHE.EnumName))
            {
                return null;
            }
            // If no catalog enum has exactly that name, typEnum is null and the table comes back
            // with its two columns but no rows.
            var typEnum = EditorManager.GetInstance().Katalog.Enum.Find((typEnum) => typEnum.Name.Equals(einfHE.EnumName));

            // Column order is Name, then Wert, and the rows below fill them by index, so both must
            // stay in step. For example, a pair with DisplayName "Beton" and Wert 3 becomes the
            // row ("Beton", 3).
            var dt = new DataTable();

            var dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "Name";
            dc.Caption = ein.DisplayName;
            dc.ReadOnly = true;
            dt.Columns.Add(dc);
            dc = new DataColumn();
            dc.DataType = Type.GetType("System.Int32");
            dc.ColumnName = "Wert";
            dc.Caption = Properties.Resources.FrmEinfaerbenDlgEnumWert;
            dc.ReadOnly = true;
            dt.Columns.Add(dc);
            if (typEnum != null)
            {
                foreach (var wertepaar in typEnum.Wertepaar)
                {
                    var dr = dt.NewRow();
                    dr[0] = wertepaar.DisplayName;
                    dr[1] = wertepaar.Wert;

                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        /// <summary>
        /// Gibt die Ersetzungstabelle für eine Einfärbung vom Typ FremdeObjektklasse in der Datenbank zurück
        ///
        /// Spalten: Name (siehe <see cref="GridSetterErgebnis.GetLookupList"/>)
        /// </summary>
        /// <param name="einf">Die Einfärbung für Fremdobjektklasse.</param>
        /// <returns>Gibt die Ersetzungstabelle</returns>
        protected override DataTable GetLookupList(IEinfaerbung einf)
        {
            // Takes an EinfaerbungHeEditor as it is, or wraps an Einfaerbung2DO to read its
            // foreign class name.
            var ein = einf as EinfaerbungHeEditor;

            if (ein == null)
            {
                ein = new EinfaerbungHeEditor(einf as Einfaerbung2DO);
            }

            if (string.IsNullOrWhiteSpace(ein.FremdKlassenName))
            {
                return null;
            }
            var dt = new DataTable();
            var dc = new DataColumn();
            dc.DataType = Type.GetType("System.String");
            dc.ColumnName = "Name";

            dc.ReadOnly = true;
            dt.Columns.Add(dc);
            // Adds one row per entity that GetEnum returns for the class name, holding only that
            // entity's Name.
            foreach (var businessEntity in _extranSystem.GetEnum(ein.FremdKlassenName))
            {
                var dr = dt.NewRow();
                dr[0] = businessEntity.Name;
                dt.Rows.Add(dr);
            }

            return dt;
        }
    }
}
