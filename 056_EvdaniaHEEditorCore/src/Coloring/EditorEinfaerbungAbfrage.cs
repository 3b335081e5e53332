/*
 * Stores and loads colouring definitions and their conditions through the EvdaniaSystem held by
 * each instance. A colouring record is keyed by a name built from mode, object type and internal
 * name. Condition records point to it by that name, and reads also accept the old name form, which
 * updates and removals clear out. ReadEinfaerbeBedingungen fills a DataTable whose column 0 holds
 * the colour and whose columns 1 and 2 hold the selection, and UpdateEinfaerbung writes such a
 * table back. The acad flag set in the constructor decides which colour type column 0 holds in
 * both directions.
 */
namespace Evdania.HE_Editor.Core.Coloring
{
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;

    using Evdania.Basestructures;
    using Evdania.Business.Framework;
    using Evdania.Coloring;
    using Evdania.Extran.Data.DataObjects;

    /// <summary>
    /// Einfärbungsabfrage für den Editor.
    /// </summary>
    public class EditorEinfaerbungAbfrage : EinfaerbungAbfrage
    {
        /// <summary>
        /// Data access used by every query, create and delete in this class; it is set once by the
        /// constructor.
        /// </summary>
        private EvdaniaSystem evdaniaSystem;

        /// <summary>
        /// When true, the colour column holds EvdaniaColor values carrying a colour index;
        /// otherwise it holds System.Drawing.Color.
        /// </summary>
        private bool acad;

        /// <summary>
        /// Gets the evdania system.
        /// </summary>
        /// <value>
        /// The evdania system.
        /// </value>
        public EvdaniaSystem EvdaniaSystem
        {
            get
            {
                return evdaniaSystem;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorEinfaerbungAbfrage" /> class.
        /// </summary>
        /// <param name="evdaniaSystem">The evdania system.</param>
        /// <param name="acad">if set to <c>true</c> [acad].</param>
        public EditorEinfaerbungAbfrage(EvdaniaSystem evdaniaSystem, bool acad)
        {
            this.evdaniaSystem = evdaniaSystem;
            this.acad = acad;
        }

        /// <summary>
        /// Reads Einfärbe Bedingungen.
        /// </summary>
        /// <param name="modus">The modus.</param>
        /// <param name="objecttype">The objecttype.</param>
        /// <param name="name">The name.</param>
        /// <param name="specParams">The spec parameters.</param>
        /// <param name="dtBedingungen">The dt bedingungen.</param>
        /// <returns>
        /// Zutreffende Einfärbebedingungen vorhanden
        /// </returns>
        public override bool ReadEinfaerbeBedingungen(string modus, Objecttype objecttype, string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            // Stays false when no condition matches either name, so callers can tell an empty
            // colouring from one with conditions.
            bool result = false;
            // Matches conditions stored under the current name and under the old name form, so
            // data written under the old form still loads.
            var entities = this.evdaniaSystem.GetEnum<EinfaerbeBedingungDO>(b => b.Einfaerbung == BuildName(modus, objecttype, name) || b.Einfaerbung == BuildOldName(modus, objecttype, name));

            // The table is cleared before the query result is checked, so it ends up empty rather
            // than stale when nothing matches.
            dtBedingungen.Clear();

            if (entities.Any())
            {
                result = true;
                foreach (EinfaerbeBedingungDO evdaniaObject in entities)
                {
                    DataRow row = dtBedingungen.NewRow();
                    // Fills columns 1 and 2 according to specParams; column 0 is set below.
                    ReadSelection(specParams, evdaniaObject, row);

                    //// "Datatype des methodenparameters = ColorDialogUserControlPropertyValueEditor.UserControlValue": object = Color
                    if (this.acad)
                    {
                        // A stored index other than 256 is kept as an index colour. The value 256
                        // falls back to the stored RGB components with full opacity.
                        if (evdaniaObject.Farbindex != 256)
                        {
                            row[0] = new EvdaniaColor(evdaniaObject.Farbindex);
                        }
                        else
                        {
                            row[0] = new EvdaniaColor(Color.FromArgb(255, evdaniaObject.Red, evdaniaObject.Green, evdaniaObject.Blue));
                        }
                    }
                    else
                    {
                        // Without the acad flag only RGB is used, and the stored index is ignored.
                        row[0] = Color.FromArgb(255, evdaniaObject.Red, evdaniaObject.Green, evdaniaObject.Blue);
                    }

                    dtBedingungen.Rows.Add(row);
                }
            }

            return result;
        }

        /// <summary>
        /// Updates Einfärbung.
        /// </summary>
        /// <param name="modus">The modus.</param>
        /// <param name="objecttype">The objecttype.</param>
        /// <param name="internername">The interner name.</param>
        /// <param name="specParams">The spec parameters.</param>
        /// <param name="dtBedingungen">The dt bedingungen.</param>
        /// <returns>
        /// aktualisierung möglich
        /// </returns>
        public override bool UpdateEinfaerbung(string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            // Order matters here. The old-name record and its conditions are deleted first, then
            // the record under the current name is created if it is missing, and finally its
            // conditions are replaced by the table rows.
            string name = BuildName(modus, objecttype, internername);
            DeleteOldName(modus, objecttype, internername);
            this.CreateEinfaerbung(name, modus, objecttype, internername, specParams);
            this.UpdateBedingungen(name, specParams, dtBedingungen);
            // Returns true unconditionally.
            return true;
        }        

        /// <summary>
        /// Removes Einfärbung.
        /// </summary>
        /// <param name="modus">The modus.</param>
        /// <param name="objecttype">The objecttype.</param>
        /// <param name="internername">The interner name.</param>
        public override void RemoveEinfaerbung(string modus, Objecttype objecttype, string internername)
        {
            // Conditions are removed under both name forms before the records are, so no condition
            // is left pointing to a deleted colouring.
            this.evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == BuildName(modus, objecttype, internername));
            this.evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == BuildOldName(modus, objecttype, internername));
            EinfaerbungDO entityToDelete = this.evdaniaSystem.GetByName<EinfaerbungDO>(BuildName(modus, objecttype, internername));
            if (entityToDelete != null)
            {
                this.evdaniaSystem.Delete(entityToDelete);
            }

            // Removes the old-name record too; its conditions are already gone through the second
            // DeleteAll above.
            DeleteOldName(modus, objecttype, internername);
        }

        /// <summary>
        /// Reads Einfärbungen.
        /// </summary>
        /// <param name="lstEinfaerbungen">The LST einfaerbungen.</param>
        /// <returns>
        /// Einfärbungen gelesen
        /// </returns>
        public override bool ReadEinfaerbungen(List<Einfaerbung> lstEinfaerbungen)
        {
            // Appends to the given list without clearing it. Each stored colouring record yields
            // one entry unless Einfaerbung.CreateEinfaerbung returns null for it.
            string modus, name;
            modus = name = string.Empty;
            int objecttyp, spezifizierteParam;
            objecttyp = spezifizierteParam = 0;

            IEnumerable<EinfaerbungDO> eumerable = this.evdaniaSystem.GetEnum<EinfaerbungDO>();
            foreach (EinfaerbungDO evdaniaObject in eumerable)
            {
                modus = evdaniaObject.Modus;
                objecttyp = evdaniaObject.Objecttyp;
                name = evdaniaObject.InternerName;
                spezifizierteParam = evdaniaObject.SpecifiedParams;

                Einfaerbung einfaerbung = Einfaerbung.CreateEinfaerbung(modus, objecttyp, name, spezifizierteParam);

                if (einfaerbung != null)
                {
                    lstEinfaerbungen.Add(einfaerbung);
                }
            }

            // Returns true even when no record exists or every record was skipped.
            return true;
        }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <value>
        /// The filename.
        /// </value>
        public override string Filename
        {
            // The name of the model database serves as the file name.
            get { return this.evdaniaSystem.ModelDatabase.DatabaseName; }
        }

        /// <summary>
        /// Deletes old einfaerbung.
        /// </summary>
        /// <param name="modus">The modus.</param>
        /// <param name="objecttype">The objecttype.</param>
        /// <param name="internername">The internername.</param>
        protected override void DeleteOldName(string modus, Objecttype objecttype, string internername)
        {
            // Conditions under the old name are deleted only when a colouring record with that
            // name is found.
            string name = BuildOldName(modus, objecttype, internername);
            EinfaerbungDO entityToDelete = this.evdaniaSystem.GetByName<EinfaerbungDO>(name);
            if (entityToDelete != null)
            {
                this.evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == name);
                this.evdaniaSystem.Delete(entityToDelete);
            }
        }

        /// <summary>
        /// Einfärbung create.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="modus">The modus.</param>
        /// <param name="objecttype">The objecttype.</param>
        /// <param name="internername">The internername.</param>
        /// <param name="specParams">The spec parameters.</param>
        private void CreateEinfaerbung(string name, string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams)
        {
            // An existing record is reused as it is: its mode, object type, internal name and
            // specified-parameter value are not overwritten.
            EinfaerbungDO result = this.evdaniaSystem.GetByName<EinfaerbungDO>(name);
            if (result == null)
            {
                // New records get the current name form; object type and specified parameters are
                // stored as their integer values.
                result = this.evdaniaSystem.CreateEntity<EinfaerbungDO>();
                result.Name = name;
                result.Modus = modus;
                result.Objecttyp = (int)objecttype;
                result.InternerName = internername;
                result.SpecifiedParams = (int)specParams;
            }
        }

        /// <summary>
        /// Updates einfaerbung.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="specParams">The spec parameters.</param>
        /// <param name="dtBedingungen">The dt bedingungen.</param>
        private void UpdateBedingungen(string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            // All existing conditions of this colouring are removed first, so the table fully
            // replaces them. Rows that GetSelection rejects are left out.
            this.evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == name);

            string gruppe;
            int auswahl;

            double von, bis;

            // GetSelection sets all four values for each row.
            gruppe = null;
            von = bis = 0;
            auswahl = -1;
            EinfaerbeBedingungDO result;
            foreach (DataRow row in dtBedingungen.Rows)
            {
                if (this.GetSelection(specParams, row, out auswahl, out gruppe, out von, out bis))
                {
                    result = this.evdaniaSystem.CreateEntity<EinfaerbeBedingungDO>();
                    result.Einfaerbung = name;
                    result.Auswahl = auswahl;
                    result.Gruppe = gruppe;
                    result.Von = von;
                    result.Bis = bis;

                    // GetColor reads the colour from the row; a null result leaves the colour
                    // fields of the new condition at their defaults.
                    object tmpColor = this.GetColor(this.acad, row);
                    if (tmpColor != null)
                    {
                        // 256 is the index stored when no other index can be derived. It is the
                        // same value that ReadEinfaerbeBedingungen treats as a signal to use RGB.
                        int farbIndex = 256;
                        var evdaniaColor = tmpColor as EvdaniaColor;
                        // Only a EvdaniaColor is written. Any other object leaves the colour
                        // fields at their defaults.
                        if (evdaniaColor != null)
                        {
                            EvdaniaColor evdaniaCol = evdaniaColor;
                            if (evdaniaCol.Color.HasValue)
                            {
                                result.Red = evdaniaCol.Color.Value.R;
                                result.Green = evdaniaCol.Color.Value.G;
                                result.Blue = evdaniaCol.Color.Value.B;
                                // Derives an index from the RGB value by building a new
                                // EvdaniaColor from it; if that gives none, farbIndex stays 256.
                                farbIndex = new EvdaniaColor(evdaniaCol.Color.Value).ColorIndex.GetValueOrDefault(256);
                            }

                            // An explicit index on the colour wins over the one derived from RGB.
                            // For example, a colour with RGB and index 5 stores its RGB components
                            // and Farbindex 5, while one with only RGB stores the derived index or
                            // 256.
                            if (evdaniaCol.ColorIndex.HasValue)
                            {
                                result.Farbindex = evdaniaCol.ColorIndex.Value;
                            }
                            else
                            {
                                result.Farbindex = farbIndex;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads Selection.
        /// </summary>
        /// <param name="specParams">The spec parameters.</param>
        /// <param name="bedingung">The bedingung.</param>
        /// <param name="row">The row.</param>
        private void ReadSelection(SpecifiedParameter specParams, EinfaerbeBedingungDO bedingung, DataRow row)
        {
            try
            {
                // Column 1 gets the selection value that matches specParams. Column 2 gets the
                // upper bound, which only the range case uses; the other cases set it to DBNull.
                switch (specParams)
                {
                    case SpecifiedParameter.nurGruppierung:
                        row[1] = bedingung.Auswahl;
                        row[2] = System.DBNull.Value;
                        break;
                    case SpecifiedParameter.normal:
                        row[1] = bedingung.Gruppe;
                        row[2] = System.DBNull.Value;
                        break;
                    case SpecifiedParameter.Bereich:
                        // Range bounds are rounded to four decimals. An upper bound that rounds to
                        // double.MinValue is shown as DBNull, leaving the range open at the top.
                        row[1] = System.Math.Round(bedingung.Von, 4);
                        if (System.Math.Round(bedingung.Bis, 4) > System.Math.Round(double.MinValue))
                        {
                            row[2] = System.Math.Round(bedingung.Bis, 4);
                        }
                        else
                        {
                            row[2] = System.DBNull.Value;
                        }

                        break;
                    case SpecifiedParameter.PlanversionenVakanz:
                        row[1] = bedingung.Gruppe;
                        row[2] = System.DBNull.Value;
                        break;
                    case SpecifiedParameter.Besonderheiten:
                        row[1] = false;
                        // Auswahl 1 maps to true; any other value maps to false.
                        if (bedingung.Auswahl == 1)
                        {
                            row[1] = true;
                        }

                        row[2] = System.DBNull.Value;
                        break;
                    default:
                        // An unhandled specParams value leaves columns 1 and 2 unset and is only
                        // logged.
                        Evdania.IO.Logger.Log.Message("Für Selection " + specParams.ToString() + " kann die Zeile nicht gefüllt werden.");
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller still adds the row with its
                // colour.
                Evdania.IO.Logger.Log.Message(ex);
            }
        }
    }
}
