/*
 * Defines the older, table-based access to colorings. Derived classes read, update and delete
 * records by mode, object type and internal name. The base class supplies string overloads that
 * parse the object-type name, and it builds the condition DataTable, whose column layout depends
 * on the parameter kind. It also derives record names and reads selection values and colors back
 * out of that table's rows. CreateTable stores the ACAD flag in a static field that SetColor later
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    [Obsolete]
    public abstract class EinfaerbungAbfrage
    {
        /// <summary>
        /// This flag is shared by all instances and written only by CreateTable. SetColor reads it,
        /// so its answer follows the most recent CreateTable call, not the instance it is called
        /// on.
        /// </summary>
        protected static bool _isAcad;

        public abstract bool ReadEinfaerbungen(List<Einfaerbung> lstEinfaerbungen);

        public abstract bool ReadEinfaerbeBedingungen(string modus, Objecttype objecttype, string name, SpecifiedParameter specParams, DataTable dtBedingungen);

        /// <summary>
        /// Parses the object type from its enum member name with Enum.TryParse, which is
        /// case-sensitive here and also accepts a numeric string. An unparsable name is logged and
        /// false is returned without calling the abstract overload.
        /// </summary>
        public bool ReadEinfaerbeBedingungen(string modus, string objectname, string name, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool erg = false;
            Objecttype objecttype;
            if (Enum.TryParse<Objecttype>(objectname, out objecttype))
            {
                erg = ReadEinfaerbeBedingungen(modus, objecttype, name, specParams, dtBedingungen);
            }
            else
            {
                Log.Message(objectname + " kann nicht in Enumeration Objecttype konvertiert werden.");
            }
            return erg;
        }

        protected abstract void DeleteOldName(string modus, Objecttype objecttype, string internername);

        public abstract bool UpdateEinfaerbung(string modus, Objecttype objecttype, string internername, SpecifiedParameter specParams, DataTable dtBedingungen);

        /// <summary>
        /// Uses the same parsing as the read overload. On failure nothing is updated and false is
        /// returned.
        /// </summary>
        public bool UpdateEinfaerbung(string modus, string objectname, string internername, SpecifiedParameter specParams, DataTable dtBedingungen)
        {
            bool erg = false;
            Objecttype objecttype;
            if (Enum.TryParse<Objecttype>(objectname, out objecttype))
            {
                erg = UpdateEinfaerbung(modus, objecttype, internername, specParams, dtBedingungen);
            }
            else
            {
                Log.Message(objectname + " kann nicht in Enumeration Objecttype konvertiert werden.");
            }
            return erg;
        }

        public abstract void RemoveEinfaerbung(string modus, Objecttype objecttype, string internername);

        /// <summary>
        /// This method has no return value, so an unparsable object-type name shows up only in the
        /// log.
        /// </summary>
        public void RemoveEinfaerbung(string modus, string objectname, string internername)
        {
            Objecttype objecttype;
            if (Enum.TryParse<Objecttype>(objectname, out objecttype))
            {
                RemoveEinfaerbung(modus, objecttype, internername);
            }
            else
            {
                Log.Message(objectname + " kann nicht in Enumeration Objecttype konvertiert werden.");
            }
        }

        public abstract string Filename { get; }

        /// <summary>
        /// Builds an empty condition table. Column 0 holds the color, followed by one or two value
        /// columns chosen by the parameter kind; Intervall gets von and bis as two double columns.
        /// Column names come from lstColumnNames where present, otherwise Zeile0, Zeile1 and
        /// Zeile2.
        /// </summary>
        public static DataTable CreateTable(bool isAcad, SpecifiedParameter specParams, List<string> lstColumnNames)
        {
            _isAcad = isAcad;
            string columnNameZeile0 = GetColumnName(lstColumnNames, 0);
            string columnNameZeile1 = GetColumnName(lstColumnNames, 1);
            string columnNameZeile2 = GetColumnName(lstColumnNames, 2);
            var dtBedingung = new DataTable();
            // Column 0 always holds the colour: EvdaniaColor for ACAD, otherwise
            // System.Drawing.Color.
            if (isAcad)
            {
                dtBedingung.Columns.Add(columnNameZeile0, typeof(EvdaniaColor));
            }
            else
            {
                dtBedingung.Columns.Add(columnNameZeile0, typeof(Color));
            }
            // Columns[1] and Columns[2] refer to the columns just added, because the color column
            // is always index 0. AllowDBNull = false makes the DataTable refuse a row whose value
            // there is DBNull.
            switch (specParams)
            {
                case SpecifiedParameter.Gruppe:
                    dtBedingung.Columns.Add(columnNameZeile1, typeof(String));
                    dtBedingung.Columns[1].AllowDBNull = false;
                    break;
                case SpecifiedParameter.Auswahl:
                    dtBedingung.Columns.Add(columnNameZeile1, typeof(int));
                    dtBedingung.Columns[1].AllowDBNull = false;
                    break;
                case SpecifiedParameter.Intervall:
                    dtBedingung.Columns.Add(columnNameZeile1, typeof(double));
                    dtBedingung.Columns[1].AllowDBNull = false;
                    dtBedingung.Columns.Add(columnNameZeile2, typeof(double));
                    dtBedingung.Columns[2].AllowDBNull = false;
                    break;
                case SpecifiedParameter.String30:
                    dtBedingung.Columns.Add(columnNameZeile1, typeof(string));
                    dtBedingung.Columns[1].AllowDBNull = false;
                    break;
                case SpecifiedParameter.Boolean:
                    dtBedingung.Columns.Add(columnNameZeile1, typeof(bool));
                    dtBedingung.Columns[1].AllowDBNull = false;
                    break;
                // Any other parameter kind is logged, and the table keeps only the color column.
                default:
                    Log.Message("Für Selection " + specParams + " kann die Einfärbebedingung nicht gefüllt werden.");
                    break;
            }
            return dtBedingung;
        }

        /// <summary>
        /// bildet den alten Namen einer Einfärbung, der Name wird beim ersten Leerzeichen abgeschnitten
        /// </summary>
        public static string BuildOldName(string modus, Objecttype objecttype, string name)
        {
            // Cuts the name at its first space by recursing on the part before it. That part holds
            // no space, so the second call goes straight to the format. Example: mode "Edge",
            // object type value 2 and name "Druck max" give "Edge2Druck".
            int index = name.IndexOf(' ');
            if (index != -1)
            {
                return BuildOldName(modus, objecttype, name.Substring(0, index));
            }
            return string.Format("{0}{1}{2}", modus, (int) objecttype, name);
        }

        /// <summary>
        /// bildet den Namen einer Einfärbung aus Modus, Objekttyp und Name, höchstens 30 Zeichen
        /// </summary>
        public static string BuildName(string modus, Objecttype objecttype, string name)
        {
            // A bracketed suffix is dropped only when " [" starts after position 0. Spaces are
            // then removed, the first two characters of modus and the numeric object type are
            // prepended, and the result is cut to 30 characters. Example: modus "Edge", type value
            // 1 and name "Max Druck [bar]" give "Ed1MaxDruck". A modus shorter than two characters
            // makes Substring throw.
            int index = name.IndexOf(" [");
            string kurzName;
            if (index > 0)
            {
                kurzName = name.Substring(0, index);
            }
            else
            {
                kurzName = name;
            }
            kurzName = kurzName.Replace(" ", string.Empty);
            kurzName = string.Format("{0}{1}{2}", modus.Substring(0, 2), (int) objecttype, kurzName);
            if (kurzName.Length > 30)
            {
                kurzName = kurzName.Substring(0, 30);
            }
            return kurzName;
        }

        /// <summary>
        /// Selection aus DataRow lesen (2. Spalte)
        /// </summary>
        /// <param name="specParams">verwendete Parameter/Typ der Einfärbung</param>
        /// <param name="row">Datenzeile</param>
        /// <param name="auswahl">Selection für Auswahl</param>
        /// <param name="von">Selection für Intervall-von</param>
        /// <param name="bis">Selection für Intervall-bis</param>
        /// <param name="gruppe">Selection für Gruppe</param>
        /// <returns>erfolgreich</returns>
        protected bool GetSelection(SpecifiedParameter specParams, DataRow row, out int auswahl, out string gruppe, out double von, out double bis)
        {
            // Every branch assigns all four out parameters, since C# requires them to be set on
            // each path. Outputs that a branch does not use get 0, an empty string or -1.
            bool erg = true;
            try
            {
                switch (specParams)
                {
                    case SpecifiedParameter.Auswahl:
                        auswahl = Convert.ToInt32(row[1]);
                        gruppe = string.Empty;
                        von = -1;
                        bis = -1;
                        break;
                    case SpecifiedParameter.Intervall:
                        auswahl = 0;
                        gruppe = string.Empty;
                        von = Convert.ToDouble(row[1]);
                        if (row[2] == DBNull.Value)
                        {
                            bis = Double.MinValue;
                        }
                        else
                        {
                            bis = Convert.ToDouble(row[2]);
                        }
                        break;
                    case SpecifiedParameter.Gruppe:
                        auswahl = 0;
                        gruppe = (string) row[1];
                        von = -1;
                        bis = -1;
                        break;
                    case SpecifiedParameter.String30:
                        auswahl = 0;
                        gruppe = (string) row[1];
                        von = -1;
                        bis = -1;
                        break;
                    case SpecifiedParameter.Boolean:
                        // A value that cannot be read as bool is swallowed here and reported as
                        // auswahl -1, distinct from 1 for true and 0 for false. The method still
                        // returns true in that case.
                        bool? temp = null;
                        try
                        {
                            temp = Convert.ToBoolean(row[1]);
                        }
                        catch (Exception)
                        {
                        }
                        if (temp != null)
                        {
                            auswahl = (bool) temp ? 1 : 0;
                        }
                        else
                        {
                            auswahl = -1;
                        }
                        gruppe = string.Empty;
                        von = -1;
                        bis = -1;
                        break;
                    default:
                        Log.Message("Für Selection " + specParams + " kann die Einfärbebedingung nicht gefüllt werden.");
                        // Unknown parameter kinds return false, with the same placeholder outputs.
                        erg = false;
                        auswahl = 0;
                        gruppe = string.Empty;
                        von = -1;
                        bis = -1;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any conversion failure, such as casting a DBNull cell to string for Gruppe or
                // String30, is logged and reported as false with the placeholder outputs.
                Log.Message(ex);
                erg = false;
                auswahl = 0;
                gruppe = string.Empty;
                von = -1;
                bis = -1;
            }
            return erg;
        }

        /// <summary>
        /// liest die Farbe der Einäfärbung aus der Einfärbebedingungs-DataRow, da in ACAD andere Einfärbungen gemacht werden müssen.
        /// </summary>
        /// <param name="isAcad"></param>
        /// <param name="row">Datensatz der ausgelesen werden soll</param>
        /// <returns>gef'ärbte Farbe</returns>
        protected EvdaniaColor GetColor(bool isAcad, DataRow row)
        {
            EvdaniaColor col = null;
            try
            {
                // For ACAD the cell already holds an EvdaniaColor. Otherwise it holds a
                // System.Drawing.Color, which is unboxed first and then cast to EvdaniaColor. A
                // cell of the wrong type is logged and null is returned.
                if (isAcad)
                {
                    col = (EvdaniaColor) row[0];
                }
                else
                {
                    col = (EvdaniaColor) (Color) row[0];
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
            return col;
        }

        private static string GetColumnName(List<String> lstHeader, int zeile)
        {
            // Falls back to "Zeile" plus the index when the list is null or too short, so every
            // column still gets a distinct name.
            if (lstHeader != null && lstHeader.Count > zeile)
            {
                return lstHeader[zeile];
            }
            else
            {
                return string.Format("Zeile{0}", zeile);
            }
        }

        /// <summary>
        /// Returns a value that matches the color column type CreateTable chose: an EvdaniaColor
        /// when the shared flag is set, otherwise the Color itself.
        /// </summary>
        public Object SetColor(Color col)
        {
            if (_isAcad)
            {
                return new EvdaniaColor(col);
            }
            else
            {
                return col;
            }
        }
    }
}
