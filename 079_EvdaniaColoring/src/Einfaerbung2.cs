using System;
using System.Collections.Generic;
using System.Data;
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    /// <summary>
    /// Datensachz einer Einfärbung für die Tabelle Einfaerbung2
    /// </summary>
    public class Einfaerbung2Row
    {
        /// <summary>
        /// liest einen Datensatz der Tabelle Einfaerbung2 aus einer DataTable in die übergebene Einfärbung
        /// </summary>
        /// <param name="row">der zu lesende DataRow</param>
        /// <returns>false bei Problemen</returns>
        public static bool ReadFromRow(IEinfaerbung einfaerbung, DataRow row)
        {
            try
            {
                object version = row["Version"];
                // Version may be DBNull, and then it becomes null instead of throwing.
                einfaerbung.Version = version != null && version != DBNull.Value ? Convert.ToInt32(version) : null;
                einfaerbung.Id = Convert.ToInt32(row["Id"]);
                einfaerbung.InternerName = (string) row["InternerName"];
                einfaerbung.TypBedingung = (ETypBedingung) Convert.ToInt32(row["TypBedingung"]);
                einfaerbung.NameEinfaerbung = (string) row["NameEinfaerbung"];
                einfaerbung.Modus = (string) row["Modus"];
                einfaerbung.Kategorie = (EKategorie) Convert.ToInt32(row["Kategorie"]);
                einfaerbung.SubKategorie = (ESubKategorie) Convert.ToInt32(row["SubKategorie"]);
                einfaerbung.Program = (EExecutingProgram) Convert.ToInt32(row["Program"]);
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message("Einfaerbung2Row:ReadFromRow folgende Exception:");
                Evdania.IO.Logger.Log.Message(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// schreibt eine Einfärbung in einen Datensatz der Einfaerbung2-Tabelle
        /// </summary>
        public static bool SetRow(IEinfaerbung einfaerbung, DataRow row)
        {
            // Kategorie, SubKategorie and Program are stored as int. TypBedingung is assigned as
            // the enum value.
            try
            {
                row["Version"] = einfaerbung.Version.HasValue ? einfaerbung.Version.Value : DBNull.Value;
                row["Id"] = einfaerbung.Id;
                row["InternerName"] = einfaerbung.InternerName;
                row["TypBedingung"] = einfaerbung.TypBedingung;
                row["NameEinfaerbung"] = einfaerbung.NameEinfaerbung;
                row["Modus"] = einfaerbung.Modus;
                row["Kategorie"] = (int) einfaerbung.Kategorie;
                row["SubKategorie"] = (int) einfaerbung.SubKategorie;
                row["Program"] = (int) einfaerbung.Program;
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message("Einfaerbung2Row:SetRow folgende Exception:");
                Evdania.IO.Logger.Log.Message(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Id is not copied, so the target keeps its own key.
        /// </summary>
        public static void Copy(IEinfaerbung quelle, IEinfaerbung ziel)
        {
            ziel.Version = quelle.Version;
            ziel.InternerName = quelle.InternerName;
            ziel.TypBedingung = quelle.TypBedingung;
            ziel.NameEinfaerbung = quelle.NameEinfaerbung;
            ziel.Modus = quelle.Modus;
            ziel.Kategorie = quelle.Kategorie;
            ziel.SubKategorie = quelle.SubKategorie;
            ziel.Program = quelle.Program;
            // The conditions are rebuilt through AddNewBedingung. Because TypBedingung is copied
            // above, the new conditions get the source's type. The source list must not be null.
            if (ziel.EinfaerbeBedingungen != null)
            {
                ziel.EinfaerbeBedingungen.Clear();
            }
            quelle.EinfaerbeBedingungen.ForEach(ent => { EinfaerbeBedingung2Row.CopyRaw(ent, ziel.AddNewBedingung()); });
        }
    }

    /// <summary>
    /// Datensatz einer Einfärbung für die Tabelle Einfaerbung2
    /// </summary>
    internal class Einfaerbung2 : IEinfaerbung
    {
        /// <summary>
        /// Applies only to instances created after it is set, because each instance reads it once
        /// in the _version initializer.
        /// </summary>
        public static int VersionNr;

        /// <summary>
        /// kann anders gesetzt werden falls die Tabelle Versioniert wurde, dann kann individuell für einen Datensatz die Version gesetzt werden
        /// </summary>
        public int? Version
        {
            get { return _version; }
            set { _version = value; }
        }

        /// <summary>
        /// Captured at construction time, so later changes to VersionNr do not affect existing
        /// instances.
        /// </summary>
        private int? _version = VersionNr;

        public int Id { get; set; }

        /// <summary>
        /// Anzeige für die viewdefinition.xml-Einfärbung 6 Spalte
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Primärschlüssel
        /// </summary>
        public string InternerName { get; set; }

        /// <summary>
        /// NameEinfaerbung
        /// </summary>
        public string NameEinfaerbung { get; set; }

        /// <summary>
        /// bearbeitungsmodus z.b. Edge(Linie) oder Nodes(Punkt,Fläche)
        /// </summary>
        public string Modus { get; set; }

        /// <summary>
        /// Kategorie der Einfärbung
        /// </summary>
        public EKategorie Kategorie { get; set; }

        /// <summary>
        /// Subkategorie der Einfärbung 
        /// </summary>
        public ESubKategorie SubKategorie { get; set; }

        /// <summary>
        /// aufrufendes Programm
        /// </summary>
        public EExecutingProgram Program { get; set; }

        /// <summary>
        /// Typ der Bedingung
        /// </summary>
        public ETypBedingung TypBedingung { get; set; }

        /// <summary>
        /// Alle Bedingnugen zu dieser Einfärbung
        /// </summary>
        public List<IEinfaerbeBedingung> EinfaerbeBedingungen
        {
            get { return _listEinfaerbeBedingung; }
            set { _listEinfaerbeBedingung = value; }
        }

        private List<IEinfaerbeBedingung> _listEinfaerbeBedingung = new List<IEinfaerbeBedingung>();

        /// <summary>
        /// Hinzufügen einer neuen Einfärbebedingung zu dieser Einfärbung, wird dabei HasChaged auf true gesetzt
        /// </summary>
        /// <returns></returns>
        public IEinfaerbeBedingung AddNewBedingung()
        {
            // The condition's type is copied when it is created and does not follow later changes
            // to TypBedingung.
            var newBedingung = new EinfaerbeBedingung2();
            newBedingung.Einfaerbung = this;
            EinfaerbeBedingungen.Add(newBedingung);
            newBedingung.TypBedingung = TypBedingung;
            HasChanged = true;
            return newBedingung;
        }

        /// <summary>
        /// löschen einer Bedingung aus einer Einfärbung, wird dabei HasChaged auf true gesetzt
        /// </summary>
        /// <param name="bedingung"></param>
        public void RemoveBedingung(IEinfaerbeBedingung bedingung)
        {
            // Marked as changed even when the condition is not in the list.
            HasChanged = true;
            if (EinfaerbeBedingungen.Contains(bedingung))
            {
                EinfaerbeBedingungen.Remove(bedingung);
            }
        }

        /// <summary>
        /// Löschen aller Bedingungen in dieser Einfärbung, wird dabei HasChaged auf true gesetzt
        /// </summary>
        public void ClearBedingungen()
        {
            EinfaerbeBedingungen.Clear();
            HasChanged = true;
        }

        /// <summary>
        /// interne Var für eine gesetzte DataTable (für erweiterte Funktionalität, Farben anzeigen etc)
        /// </summary>
        public object DataTable { get; set; }

        /// <summary>
        /// wird als Container benutzt für den Einfärbeassisten um das eine Einfärbung auszuwerten
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// New instances count as changed, so they are saved.
        /// </summary>
        private bool _hasChanged = true; //für hier heissts erstmal immer true

        /// <summary>
        /// zeigt an ob die Einfärbung änderungen erfahren hat gegenüber der Einfärbung, die archiviert ist
        /// </summary>
        public bool HasChanged
        {
            get { return _hasChanged; }
            set { _hasChanged = value; }
        }

        /// <summary>
        /// Einlesen aus einem DataRow der Tabelle Einfaerbung2
        /// </summary>
        /// <param name="row">DataRow der Tabelle Einfaerbung2 der Einfärbung</param>
        /// <returns></returns>
        public bool ReadFromRow(DataRow row)
        {
            var erg = Einfaerbung2Row.ReadFromRow(this, row);
            // Marked as changed even if reading failed.
            HasChanged = true;
            return erg;
        }

        public bool SetRow(DataRow row)
        {
            return Einfaerbung2Row.SetRow(this, row);
        }

        /// <summary>
        /// Builds the current record from a legacy one. The Kategorie is derived from the
        /// combination of object type and mode.
        /// </summary>
        public void ReadFromOld(Einfaerbung old, string modus)
        {
            Modus = modus;
            HasChanged = true;
            InternerName = old.Internername;
            Kategorie = Evdania.Coloring.Kategorie.FromObjecttype(old.Typ, modus);
            SubKategorie = Evdania.Coloring.SubKategorie.FromObjecttype(old.Typ);
            TypBedingung = Evdania.Coloring.TypBedingung.FromSpecifiedParameter(old.SpecParams);
            if (SubKategorie == ESubKategorie.Gruppe)
            {
                // Group colourings share the fixed name "Gruppe". This is set before
                // NameEinfaerbung is built, so the name ends with it.
                InternerName = "Gruppe";
            }
            // Path-like name "modus/Kategorie/SubKategorie/InternerName", for example
            // "M/K/GRUPPE/Gruppe".
            NameEinfaerbung = modus + "/" + Kategorie.ToString() + "/" + SubKategorie.ToString() + "/" + InternerName;
        }
    }
}
