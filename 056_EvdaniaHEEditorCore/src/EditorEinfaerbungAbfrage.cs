/*
 * Stores colouring definitions (EinfaerbungDO) and their rules (EinfaerbeBedingungDO) through
 * EvdaniaSystem, and moves the rules to and from a DataTable. In that table, column 0 holds the
 * colour and columns 1 and 2 hold the selection value or interval. Rules point to their definition
 * by a name string from BuildName. BuildOldName gives a second name whose records are read
 * alongside the current ones and are deleted whenever a definition is saved or removed.
 * UpdateEinfaerbung saves by dropping the old-name entry, creating the definition if none exists,
 * and then replacing all of its rules from the table rows. SpecifiedParameter decides how the
 * selection columns are filled, and the acad flag decides how colours are held.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.IO.Logger;


namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Editor-Ausprägung für die EinfaerbungAbfrage
    /// </summary>
    public class EditorEinfaerbungAbfrage : EinfaerbungAbfrage
    {
        /// <summary>
        /// Used for every read, create and delete in this class; it also supplies the database name
        /// that Filename returns.
        /// </summary>
        EvdaniaSystem evdaniaSystem;
        /// <summary>
        /// Set once in the constructor; it picks the column-0 colour form on reading and is passed
        /// to GetColor on saving.
        /// </summary>
        private bool acad;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        /// <param name="acad"></param>
        public EditorEinfaerbungAbfrage(EvdaniaSystem evdaniaSystem, bool acad)
        {
            this.evdaniaSystem = evdaniaSystem;
            this.acad = acad;
        }


        /// <summary>
        /// Liest ein Einfärbungsobjekt aus der Datenbank
        /// </summary>
        /// <param name="modus"></param>
        /// <param name="objecttype"></param>
        /// <param name="name"></param>
        /// <param name="specParams"></param>
        /// <param name="dtBedingungen"></param>
        /// <returns></returns>
        public override bool ReadEinfaerbeBedingungen(string modus, Objecttype objecttype, string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool result = false;
            // Matches rules under either the current or the old name, so records kept under the
            // old naming still load.
            IEnumerable<EinfaerbeBedingungDO> lstBedingungen = evdaniaSystem.GetEnum<EinfaerbeBedingungDO>(b => b.Einfaerbung == BuildName(modus, objecttype, name)
                || b.Einfaerbung == BuildOldName(modus, objecttype, name));
            // The table is emptied even when nothing matches, so no rows from an earlier read
            // remain; the method then returns false.
            dtBedingungen.Clear();
            if (lstBedingungen.Count() > 0)
            {
                result = true;
                DataRow dr;
                foreach (EinfaerbeBedingungDO bedingung in lstBedingungen)
                {
                    dr = dtBedingungen.NewRow();

                    // Fills columns 1 and 2; errors inside ReadSelection are logged there, and the
                    // row is still added with whatever was filled.
                    ReadSelection(specParams, bedingung, dr);

                    // Column 0 holds a EvdaniaColor when acad is set and a plain
                    // System.Drawing.Color otherwise; writers of this table must follow the same
                    // split.
                    if (acad)
                    {
                        // 256 is the value UpdateBedingungen stores when it has no index, so here
                        // it means "use the RGB channels"; any other value, such as 1, becomes an
                        // indexed EvdaniaColor.
                        if (bedingung.Farbindex != 256)
                        {
                            dr[0] = new EvdaniaColor(bedingung.Farbindex);
                        }
                        else
                        {
                            // Only RGB is stored, so alpha is forced to fully opaque.
                            dr[0] = new EvdaniaColor(Color.FromArgb(byte.MaxValue, bedingung.Red, bedingung.Green, bedingung.Blue));
                        }
                    }
                    else
                    {
                        dr[0] = Color.FromArgb(byte.MaxValue, bedingung.Red, bedingung.Green, bedingung.Blue);
                    }
                    dtBedingungen.Rows.Add(dr);
                }
            }
            // True when at least one rule was found, even if filling a row failed.
            return result;
        }

        /// <summary>
        /// Schreibt das Einfärbungsobjekt in die Datenbank
        /// </summary>
        /// <param name="modus"></param>
        /// <param name="objecttype"></param>
        /// <param name="internername"></param>
        /// <param name="specParams"></param>
        /// <param name="dtBedingungen"></param>
        /// <returns></returns>
        public override bool UpdateEinfaerbung(string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            // The definition is keyed by the current name. Any record under the old name is
            // deleted first, together with its rules, so the definition ends up stored only once.
            string name = BuildName(modus, objecttype, internername);
            DeleteOldName(modus, objecttype, internername);
            // erzeuge Einfärbung
            CreateEinfaerbung(name, modus, objecttype, internername, specParams);
            // speicher Bedingungen
            UpdateBedingungen(name, specParams, dtBedingungen);
            // Returns true on every path that reaches this line.
            return true;
        }

        /// <summary>
        /// Löscht die Einfärbungsobjekte aus der Datenbank
        /// </summary>
        /// <param name="modus"></param>
        /// <param name="objecttype"></param>
        /// <param name="internername"></param>
        public override void RemoveEinfaerbung(string modus, Objecttype objecttype, string internername)
        {
            // Rules are deleted under both the current and the old name, together with the
            // EinfaerbungDO entries themselves.
            evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == BuildName(modus, objecttype,internername));
            evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == BuildOldName(modus, objecttype,internername));
            // If no definition exists under the current name, only the rule deletions above take
            // effect.
            EinfaerbungDO einf = evdaniaSystem.GetByName<EinfaerbungDO>(BuildName(modus, objecttype, internername));
            if (einf != null)
            {
                evdaniaSystem.Delete(einf);
            }
            // The old-name rules are already gone at this point, so this only removes the old-name
            // EinfaerbungDO record.
            DeleteOldName(modus, objecttype, internername);
        }

        /// <summary>
        /// Liest alle gespeicherten Einfärbungsobjekte aus der Datenbank
        /// </summary>
        /// <param name="lstEinfaerbungen"></param>
        /// <returns></returns>
        public override bool ReadEinfaerbungen(List<Einfaerbung> lstEinfaerbungen)
        {
            string modus, internerName;
            modus = internerName = string.Empty;
            int objektTyp, specifiedParms;
            objektTyp = specifiedParms = 0;
            // Loads every stored definition regardless of mode or object type. The passed list is
            // appended to and is not cleared first.
            IEnumerable<EinfaerbungDO> lst = evdaniaSystem.GetEnum<EinfaerbungDO>();
            Einfaerbung einfaerbung;
            foreach (EinfaerbungDO einfaerbungDo in lst)
            {
                modus = einfaerbungDo.Modus;
                objektTyp = einfaerbungDo.Objecttyp;
                internerName = einfaerbungDo.InternerName;
                specifiedParms = einfaerbungDo.SpecifiedParams;
                // Rebuilds the definition from its four stored fields; a null result is skipped
                // and not added.
                einfaerbung = Einfaerbung.CreateEinfaerbung(modus, objektTyp, internerName, specifiedParms);
                if (einfaerbung != null)
                {
                    lstEinfaerbungen.Add(einfaerbung);
                }
            }
            // Returns true even when no definitions are stored.
            return true;
        }

        /// <summary>
        /// Name der Datei
        /// </summary>
        public override string Filename
        {
            get
            {
                // The definitions live in the model database, so that database's name is reported.
                return evdaniaSystem.ModelDatabase.DatabaseName;
            }
        }

        /// <summary>
        /// löscht die Einfärbung unter dem alten Namen (X_internerName)
        /// </summary>
        /// <param name="modus"></param>
        /// <param name="objecttype"></param>
        /// <param name="internername"></param>
        protected override void DeleteOldName(string modus, Objecttype objecttype, string internername)
        {
            EinfaerbungDO einf;
            {
                // Rules are deleted only when an EinfaerbungDO exists under the old name.
                // RemoveEinfaerbung deletes the old-name rules unconditionally before it calls
                // this.
                string name = BuildOldName(modus, objecttype, internername);
                einf = evdaniaSystem.GetByName<EinfaerbungDO>(name);
                if (einf != null)
                {
                    evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == name);
                    evdaniaSystem.Delete(einf);
                }
            }
        }

        /// <summary>
        /// Creates the EinfaerbungDO only when none exists under the name. An existing definition
        /// therefore keeps its stored Modus, Objecttyp and SpecifiedParams, even when it is saved
        /// with different ones.
        /// </summary>
        private void CreateEinfaerbung(string name, string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams)
        {
            EinfaerbungDO einf = evdaniaSystem.GetByName<EinfaerbungDO>(name);
            if (einf == null)
            {
                EinfaerbungDO einfaerbung = evdaniaSystem.CreateEntity<EinfaerbungDO>();
                einfaerbung.Name = name;
                einfaerbung.Modus = modus;
                // Enum values are stored as int and come back as int in ReadEinfaerbungen.
                einfaerbung.Objecttyp = (int)objecttype;
                einfaerbung.InternerName = internername;
                einfaerbung.SpecifiedParams = (int)specParams;
            }
        }

        /// <summary>
        /// Replaces all rules of the definition. The existing rules under the name are deleted,
        /// then one EinfaerbeBedingungDO is created for each row that GetSelection accepts;
        /// rejected rows are dropped.
        /// </summary>
        private void UpdateBedingungen(string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            evdaniaSystem.DeleteAll<EinfaerbeBedingungDO>(b => b.Einfaerbung == name);
            string gruppe;
            int auswahl;
            double von, bis;
            EinfaerbeBedingungDO bedingung;
            EvdaniaColor evdaniaColor;
            int defaultFarb;
            foreach (DataRow dr in dtBedingungen.Rows)
            {
                if (GetSelection(specParams, dr, out auswahl, out gruppe, out von, out bis))
                {
                    bedingung = evdaniaSystem.CreateEntity<EinfaerbeBedingungDO>();
                    bedingung.Einfaerbung = name;
                    bedingung.Auswahl = auswahl;
                    bedingung.Gruppe = gruppe;
                    bedingung.Von = von;
                    bedingung.Bis = bis;
                    // Column 0 is read through GetColor using the same acad flag that chose its
                    // form on reading. A null result leaves the rule's colour fields unset.
                    evdaniaColor = GetColor(acad, dr);
                    if (evdaniaColor != null)
                    {
                        // Fallback index: when the colour has RGB, use the index EvdaniaColor
                        // derives from it; otherwise use 256, which makes ReadEinfaerbeBedingungen
                        // rebuild the colour from RGB.
                        defaultFarb = 256;
                        if (evdaniaColor.Color.HasValue)
                        {
                            bedingung.Red = evdaniaColor.Color.Value.R;
                            bedingung.Green = evdaniaColor.Color.Value.G;
                            bedingung.Blue = evdaniaColor.Color.Value.B;
                            defaultFarb = new EvdaniaColor(evdaniaColor.Color.Value).ColorIndex ?? 256;
                        }
                        // An explicit index on the colour wins over the derived one. Example: RGB
                        // 255,0,0 with no index stores those channels plus the index EvdaniaColor
                        // derives for them, or 256 if it derives none.
                        if (evdaniaColor.ColorIndex.HasValue)
                        {
                            bedingung.Farbindex = evdaniaColor.ColorIndex.Value;
                        }
                        else
                        {
                            bedingung.Farbindex = defaultFarb;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the selection value into row[1] and the interval end, or DBNull, into row[2],
        /// chosen by SpecifiedParameter. It reads back the fields UpdateBedingungen writes.
        /// </summary>
        private void ReadSelection(SpecifiedParameter specParams, EinfaerbeBedingungDO bedingung, DataRow row)
        {
            try
            {
                switch (specParams)
                {
                    case SpecifiedParameter.GanzeZahl:
                        row[1] = bedingung.Auswahl;
                        row[2] = DBNull.Value;
                        break;
                    case SpecifiedParameter.String30:
                        row[1] = bedingung.Gruppe;
                        row[2] = DBNull.Value;
                        break;
                    case SpecifiedParameter.NegPosFloatInterval:
                        // Interval bounds are shown to four decimals, e.g. 1.234567 becomes
                        // 1.2346.
                        row[1] = Math.Round(bedingung.Von, 4);
                        // An upper bound that is not above double.MinValue is shown as empty
                        // (DBNull); rounding leaves double.MinValue itself unchanged.
                        if (Math.Round(bedingung.Bis, 4) > Math.Round(double.MinValue))
                        {
                            row[2] = Math.Round(bedingung.Bis, 4);
                        }
                        else
                        {
                            row[2] = DBNull.Value;
                        }
                        break;
                    case SpecifiedParameter.Auswahl:
                        row[1] = bedingung.Gruppe;
                        row[2] = DBNull.Value;
                        break;
                    // Only Auswahl 1 reads as true; 0 and every other value read as false.
                    case SpecifiedParameter.Boolean:
                        row[1] = false;
                        if (bedingung.Auswahl == 1)
                        {
                            row[1] = true;
                        }
                        row[2] = DBNull.Value;
                        break;
                    default:
                        // For unknown kinds, columns 1 and 2 are left unset and the row is still
                        // added by the caller.
                        Log.Message("Für Selection " + specParams.ToString() + " kann die Zeile nicht gefüllt werden.");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a value that does not fit the column type, are logged and
                // swallowed, so reading continues with the next rule.
                Log.Message(ex);
            }

        }
    }
}
