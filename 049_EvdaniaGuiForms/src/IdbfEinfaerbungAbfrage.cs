/*
 * Implements EinfaerbungAbfrage on an opened DirectDatabase with two tables. EINFAERBUNG holds one
 * row per colouring, found by NAME. EINFAERBEBEDINGUNG holds the conditions, linked through its
 * EINFAERBUNG column. Read methods return colourings or fill a caller's DataTable with a colour
 * column and selection columns. Write methods first delete entries stored under the old name form,
 * then make sure a header row exists, replace all conditions, and finally commit or roll back. All
 * SQL is built as text with string.Format, and text values go through Quoted or EscapeQuotes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.IO.Logger;

namespace Evdania.Gui.Forms
{
    public class IdbfEinfaerbungAbfrage : EinfaerbungAbfrage
    {
        #region Member

        /// <summary>
        /// Opened and closed by the caller. Every query, Commit and Rollback here goes through it.
        /// </summary>
        private DirectDatabase aktuelleDatenbank;

        #endregion
        #region Konstruktoren

        public IdbfEinfaerbungAbfrage(DirectDatabase aktuelleDatenbank)
        {
            this.aktuelleDatenbank = aktuelleDatenbank;
        }

        #endregion

        #region Bedingungen lesen

        /// <summary>
        /// Adds one row per stored condition: column 0 is the colour, and further columns come from
        /// ReadSelection according to specParams. It looks under BuildName first and falls back to
        /// BuildOldName when that finds nothing.
        /// </summary>
        public override bool ReadEinfaerbeBedingungen(string modus, Objecttype objecttype, string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool result = false;
            string query = CreateQuery("select RED, BLUE, GREEN, VON, BIS, AUSWAHL, GRUPPE", false, BuildName(modus, objecttype, name));
            try
            {
                DbDataReader reader = aktuelleDatenbank.ReadSelect(query);
                while (reader.Read())
                {
                    DataRow row = dtBedingungen.NewRow();
                    ReadSelection(specParams, reader, row);
                    // GetInteger returns 0 for an unreadable component. A value outside 0 to 255
                    // makes FromArgb throw, which ends the loop in the catch while keeping the
                    // rows already added.
                    row[0] = SetColor(Color.FromArgb(255, DatabaseTools.GetInteger(reader, "RED"), DatabaseTools.GetInteger(reader, "GREEN"), DatabaseTools.GetInteger(reader, "BLUE")));
                    dtBedingungen.Rows.Add(row);
                    // result becomes true only once a row has been read. An empty result or a
                    // failing query therefore triggers the fallback below.
                    result = true;
                }
                reader.Close();
            }
            catch (Exception e)
            {
                Log.Message(e);
            }

            if (!result)
            {
                // In the fallback, success only means the query ran. An old name with no
                // conditions still returns true with nothing added.
                query = CreateQuery("select RED, BLUE, GREEN, VON, BIS, AUSWAHL, GRUPPE", false, BuildOldName(modus, objecttype, name));
                try
                {
                    DbDataReader reader = aktuelleDatenbank.ReadSelect(query);
                    while (reader.Read())
                    {
                        DataRow row = dtBedingungen.NewRow();
                        ReadSelection(specParams, reader, row);
                        row[0] = SetColor(Color.FromArgb(255, DatabaseTools.GetInteger(reader, "RED"), DatabaseTools.GetInteger(reader, "GREEN"), DatabaseTools.GetInteger(reader, "BLUE")));
                        dtBedingungen.Rows.Add(row);
                    }
                    reader.Close();
                    result = true;
                }
                catch (Exception e)
                {
                    Log.Message(e);
                }
            }

            return result;
        }
        /// <summary>
        /// Keeps at most 20 characters for INTERNERNAME. For example, a 25-character name is stored
        /// as its first 20.
        /// </summary>
        private string InternerName(string name)
        {
            if (name.Length >20)
            {
                return name.Substring(0, 20);
            }
            return name;
        }
        #endregion
        #region Einfärbung aktualisieren, löschen

        /// <summary>
        /// Writes one colouring as a unit. It clears entries under the old name, inserts a header
        /// row only if none exists under the new name, and then replaces the conditions.
        /// </summary>
        public override bool UpdateEinfaerbung(string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool result = true;
            // The outcome of these deletes does not affect result.
            DeleteOldName(modus, objecttype, internername);
            string name = BuildName(modus, objecttype, internername);
            if (!FindEinfaerbung(name))
            {
                result = InsertEinfaerbung(name, modus, objecttype, internername, specParams);
            }

            // A failed condition write makes the whole update roll back and report failure.
            if (result)
            {
                result = UpdateBedingungen(name, specParams, dtBedingungen);
            }

            if (result)
            {
                aktuelleDatenbank.Commit();
            }
            else
            {
                aktuelleDatenbank.Rollback();
            }
            return result;
        }

        /// <summary>
        /// Deletes the conditions first, then the header row, both under the old name form.
        /// </summary>
        protected override void DeleteOldName(string modus, Objecttype objecttype, string internername)
        {
            string oldName = BuildOldName(modus, objecttype, internername);
            string query = CreateQuery("DELETE", false, oldName);
            ExecuteCommand(query);
            query = CreateQuery("DELETE", true, oldName);
            ExecuteCommand(query);
        }

        public override void RemoveEinfaerbung(string modus, Objecttype objecttype, string internername)
        {
            DeleteOldName(modus, objecttype, internername);
            string name = BuildName(modus, objecttype, internername);
            // Because of &&, the header row is only deleted if removing its conditions succeeded.
            // Either failure leads to a rollback.
            if (RemoveBedingungen(name) && ExecuteCommand(CreateQuery("DELETE", true, name)))
            {
                aktuelleDatenbank.Commit();
            }
            else
            {
                aktuelleDatenbank.Rollback();
            }
        }

        /// <summary>
        /// INTER-343: Einlesen der in der Einfaerbung hinterlegten Einfaerbungen
        /// </summary>
        /// <param name="lstEinfaerbungen">Liste mit entsprechenden Einfaerbungenen aus der der IDBF Datei</param>
        public override bool ReadEinfaerbungen(List<Einfaerbung> lstEinfaerbungen)
        {
            // Adds one Einfaerbung per row of the einfaerbung table to the caller's list. The
            // conditions themselves are read separately through ReadEinfaerbeBedingungen.
            bool result = false;
            string query = "select MODUS, OBJECTTYP, INTERNERNAME, SPECIFIEDPARAMS from einfaerbung";
            string modus, internerName;

            modus = internerName = string.Empty;
            int objcetTyp, specifiedParams;
            objcetTyp = specifiedParams = 0;
            try
            {
                DbDataReader reader = aktuelleDatenbank.ReadSelect(query);
                while (reader.Read())
                {
                    modus = DatabaseTools.GetString(reader, "MODUS");
                    objcetTyp = DatabaseTools.GetInteger(reader, "OBJECTTYP");
                    internerName = DatabaseTools.GetString(reader, "INTERNERNAME");
                    specifiedParams = DatabaseTools.GetInteger(reader, "SPECIFIEDPARAMS");
                    // Rows for which CreateEinfaerbung returns null are skipped rather than
                    // failing the read.
                    Einfaerbung einfaerbung = Einfaerbung.CreateEinfaerbung(modus, objcetTyp, internerName, specifiedParams);
                    if (null != einfaerbung)
                    {
                        lstEinfaerbungen.Add(einfaerbung);
                    }
                }
                reader.Close();
                // true means the query ran. An empty table yields true and adds nothing.
                result = true;
            }
            catch (Exception e)
            {
                Log.Message(e);
            }
            return result;
        }

        #endregion

        public override string Filename
        {
            // Used by the import form to refuse importing a file into itself.
            get { return aktuelleDatenbank.DatabaseName; }
        }

        #region Datenbank-Utilities

        private bool FindEinfaerbung(string name)
        {
            bool result = false;
            // Only the presence of a row with this NAME matters, so the loop stops at the first
            // one.
            string query = CreateQuery("select *", true, name);
            try
            {
                DbDataReader reader = aktuelleDatenbank.ReadSelect(query);
                while (reader.Read())
                {
                    result = true;
                    break;
                }
                reader.Close();
            }
            catch (Exception e)
            {
                Log.Message(e);
            }
            return result;
        }

        private bool InsertEinfaerbung(string name, string modus, Objecttype objecttype, string internername, SpecifiedParameter specParam)
        {
            int Id = 0;
            bool result = false;
            string internerNamestring = InternerName(internername);
            // The new ID is max(ID)+1, read just before the insert. For example, existing IDs 3
            // and 9 give 10.
            if (DatabaseTools.GetNextId(aktuelleDatenbank, "Einfaerbung", "ID", ref Id))
            {
                // OBJECTTYP and SPECIFIEDPARAMS are stored as the integer values of their enums.
                // Text values are quoted with embedded quotes doubled.
                string query = string.Format("Insert into Einfaerbung (ID, MODUS, OBJECTTYP, INTERNERNAME, SPECIFIEDPARAMS, NAME) VALUES({0},{1},{2},{3},{4},{5})",
                    Id, Quoted(modus), (int)objecttype, Quoted(internerNamestring), (int)specParam, Quoted(name));

                result = ExecuteCommand(query);
            }
            return result;
        }

        private bool UpdateBedingungen(string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool result = false;

            // The old conditions are deleted first. If that delete fails, nothing is inserted and
            // false is returned.
            if (RemoveBedingungen(name))
            {
                if (dtBedingungen.Rows.Count > 0)
                {
                    result = InsertBedingungen(name, specParams, dtBedingungen);
                }
                else
                {
                    // leere Tabelle mit gelöschten Altbedingungen ist OK
                    result = true;
                }
            }

            return result;
        }

        private bool InsertBedingungen(string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool result = true;
            int id = 0;
            int selFrom = 0;
            string selGroup = null;
            double selFromNum = 0, selToNum = 0;
            // A single max+1 lookup covers the whole batch, and id then counts up per inserted
            // row. For example, a maximum of 41 gives 42, 43 and 44.
            if (DatabaseTools.GetNextId(aktuelleDatenbank, "Einfaerbebedingung", "ID", ref id))
            {
                foreach (DataRow row in dtBedingungen.Rows)
                {
                    // A row whose selection cannot be read sets result to false. Because of the &&
                    // below, no later row is inserted after that, although the loop keeps running.
                    if (GetSelection(specParams, row, ref selFrom, ref selGroup, ref selFromNum, ref selToNum))
                    {
                        // Konvertierung Farbe-Index nach R-G-B
                        int red = 0;
                        int green = 0;
                        int blue = 0;
                        int colorindex = 0;
                        // When the colour has RGB, its components are stored and the index is
                        // derived from it, with 256 when the derived index is null. An explicit
                        // ColorIndex then replaces that index. With neither, the row stores 0,0,0
                        // with index 0.
                        EvdaniaColor col = GetColor(false, row);
                        if (col != null)
                        {
                            if (col.Color != null)
                            {
                                red = col.Color.Value.R;
                                green = col.Color.Value.G;
                                blue = col.Color.Value.B;
                                colorindex = new EvdaniaColor(col.Color.Value).ColorIndex ?? 256;
                            }

                            if (col.ColorIndex != null)
                            {
                                colorindex = col.ColorIndex.Value;
                            }
                        }
                        // RED, BLUE and GREEN appear in that order both in the column list and in
                        // the arguments. VON and BIS use the invariant culture so decimals are
                        // written with a dot. An empty group is written as '' directly.
                        string query = string.Format(
                            "Insert into Einfaerbebedingung (ID, EINFAERBUNG, RED, BLUE, GREEN, FARBINDEX, VON, BIS, AUSWAHL, GRUPPE) VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9})",
                            id,
                            Quoted(name),
                            red, blue, green, colorindex,
                            selFromNum.ToString(CultureInfo.InvariantCulture),
                            selToNum.ToString(CultureInfo.InvariantCulture),
                            (int)selFrom,
                            selGroup == string.Empty ? "''" : Quoted(selGroup));

                        // Once result is false, && skips ExecuteCommand, so no later statement of
                        // this batch runs.
                        result = result && ExecuteCommand(query);

                        id++;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        private bool RemoveBedingungen(string name)
        {
            string query = CreateQuery("DELETE", false, name);
            return ExecuteCommand(query);
        }

        /// <summary>
        /// Fills the selection columns that match specParams. Both Block modes and
        /// NummerierungDetail use column 1. NummerierungAllgemein fills columns 1 and 2 with VON
        /// and BIS. Optiteil stores a bool that is true only when AUSWAHL is 1.
        /// </summary>
        private void ReadSelection(SpecifiedParameter specParams, DbDataReader dbReader, DataRow row)
        {
            try
            {
                switch (specParams)
                {
                    case SpecifiedParameter.BlockAllgemein:
                        row[1] = DatabaseTools.GetInteger(dbReader, "AUSWAHL");
                        break;
                    case SpecifiedParameter.BlockDetail:
                        row[1] = DatabaseTools.GetString(dbReader, "GRUPPE");
                        break;
                    case SpecifiedParameter.NummerierungAllgemein:
                        row[1] = DatabaseTools.GetDouble(dbReader, "VON");
                        row[2] = DatabaseTools.GetDouble(dbReader, "BIS");
                        break;
                    case SpecifiedParameter.NummerierungDetail:
                        row[1] = DatabaseTools.GetString(dbReader, "GRUPPE");
                        break;
                    case SpecifiedParameter.Optiteil:
                        row[1] = DatabaseTools.GetInteger(dbReader, "AUSWAHL") == 1 ? true : false;
                        break;
                    default:
                        Log.Message("Für Selection " + specParams + " kann die Zeile nicht gefüllt werden.");
                        break;
                }
            }
            catch (Exception e)
            {
                Log.Message(e);
            }
        }

        /// <summary>
        /// Exceptions from ExecuteNonQuery are logged and turned into false, which lets the callers
        /// decide between Commit and Rollback.
        /// </summary>
        private bool ExecuteCommand(string query)
        {
            bool result = false;
            DbCommand command = aktuelleDatenbank.NewCommand(query);
            try
            {
                command.ExecuteNonQuery();
                result = true;
            }
            catch (Exception e)
            {
                Log.Message(e);
            }
            return result;
        }

        private static string Quoted(string value)
        {
            // For example, a'b becomes 'a''b'.
            return string.Format("'{0}'", EscapeQuotes(value));
        }

        private static string EscapeQuotes(string value)
        {
            // null passes through as null, and any single quote is doubled.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// With einfaerbung=true the query targets EINFAERBUNG by NAME, otherwise
        /// EINFAERBEBEDINGUNG by its EINFAERBUNG column. For example, ("DELETE", false, "x") gives
        /// DELETE FROM EINFAERBEBEDINGUNG WHERE EINFAERBUNG='x'.
        /// </summary>
        private static string CreateQuery(string command, bool einfaerbung, string name)
        {
            return string.Format("{0} FROM {1} WHERE {2}='{3}'", command, einfaerbung ? "EINFAERBUNG" : "EINFAERBEBEDINGUNG", einfaerbung ? "NAME" : "EINFAERBUNG", EscapeQuotes(name));
        }

        #endregion
    }
}
