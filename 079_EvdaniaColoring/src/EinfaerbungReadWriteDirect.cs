/*
 * Reads and writes coloring rules and their conditions in the tables Einfaerbung2 and
 * EinfaerbeBedingung2 of a direct database, filtered by category, subcategory and mode. Read loads
 * the matching rule rows, then for each rule the condition rows whose Einfaerbung2Ref equals its
 * Id. Write replaces a whole category by deleting its rows and inserting every rule again through
 * Add, which takes fresh Ids from the update helper and raises the stored row counts of both
 * tables. Save and Delete act on one rule by its Id, and Commit stores the helper's next-id
 * counter with each database commit. Errors are logged and not rethrown, so callers get partial or
 * empty results instead of exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.IO;

namespace Evdania.Coloring
{
    public class EinfaerbungReadWriteDirect : IEinfaerbungReadWrite
    {
        /// <summary>
        /// Database that all queries, inserts and commits go through; set once in the constructor.
        /// </summary>
        private DirectDatabase _directDb;
        /// <summary>
        /// Source of new row Ids for rules and conditions; its counter is saved by Commit.
        /// </summary>
        private UpdateHelper _updateHelper;
        /// <summary>
        /// Insert command for Einfaerbung2, fetched anew for each rule in ExecuteDbCommand and kept
        /// here afterwards.
        /// </summary>
        protected DbCommand _commandEinf;
        /// <summary>
        /// Insert command for the condition table, fetched anew for each condition written.
        /// </summary>
        protected DbCommand _commandBed;
        /// <summary>
        /// A reader created with the mode name "HE-Modell" stores "BESTAND" instead, so both names
        /// lead to the model-database queries.
        /// </summary>
        public EinfaerbungReadWriteDirect(DirectDatabase directDb, string modus)
        {
            _directDb = directDb;
            if (modus == "HE-Modell") // Alter Modus aus Versionen < 8.4.4.1
            {
                modus = "BESTAND";
            }
            Modus = modus;
            // The update helper is taken once here; Add, ExecuteDbCommand and Commit all reuse it.
            _updateHelper = directDb.GetUpdateHelper();
        }

        /// <summary>
        /// The database name serves as the file name reported to callers.
        /// </summary>
        public string FileName()
        {
            return _directDb.DatabaseName;
        }

        public string Modus { get; set; }

        /// <summary>
        /// Both mode names count, so a Modus set to "HE-Modell" through the property still selects
        /// the model-database queries.
        /// </summary>
        public bool IsModelldatenbank()
        {
            return Modus == "BESTAND" || Modus == "HE-Modell";
        }

        /// <summary>
        /// The enums enter the query as integers, e.g. a kategorie whose value is 3 and an unter
        /// whose value is 1 give "Kategorie=3 and SubKategorie=1". In a model database rows under
        /// both mode names match; otherwise only rows whose Modus equals this mode.
        /// </summary>
        public virtual IEinfaerbungen Read(EKategorie kategorie, ESubKategorie unter)
        {
            string select;


            if (IsModelldatenbank())
            {
                select = "select * from Einfaerbung2 where Kategorie=" + ((int)kategorie).ToString() + " and SubKategorie=" + ((int)unter).ToString() +  " and ( Modus='BESTAND' OR Modus='HE-Modell')";
            }
            else
            {
                // Single quotes in the mode are doubled, so a mode O'x becomes the literal 'O''x';
                // a null Modus concatenates as empty and yields Modus=''.
                select = "select * from Einfaerbung2 where Kategorie=" + ((int)kategorie).ToString() + " and SubKategorie=" + ((int)unter).ToString() + " and Modus='" + this.Modus?.Replace("'", "''") + "'";
            }

            return Read(select);
        }

        /// <summary>
        /// Turns the rule rows of a query into rule objects, each with its conditions loaded from
        /// EinfaerbeBedingung2.
        /// </summary>
        private IEinfaerbungen Read(string select)
        {
            Einfaerbungen erg = new Einfaerbungen();
            // Any exception is logged and the rules read so far are returned, so a failure gives a
            // partial or empty list rather than an exception.
            try
            {
                DbDataReader reader = _directDb.Read(select);
                // A query without rows returns the empty collection.
                if (reader.HasRows)
                {
                    DataTable dataTable = new DataTable();
                    // The reader is loaded into a table first, so the rule result is fully read
                    // before each rule's condition query is issued.
                    dataTable.Load(reader);
                    foreach (DataRow rowEinfaerbung in dataTable.Rows)
                    {
                        Einfaerbung2 einf = new Einfaerbung2();
                        if (einf.ReadFromRow(rowEinfaerbung))
                        {
                            DataTable dataTableBedingung = _directDb.GetTable("EinfaerbeBedingung2", "Einfaerbung2Ref",einf.Id);
                            einf.HasChanged = false;
                            foreach (DataRow rowBedingung in dataTableBedingung.Rows)
                            {
                                // AddNewBedingung creates the condition inside the rule; a null
                                // result skips the row.
                                EinfaerbeBedingung2 bed = (EinfaerbeBedingung2)einf.AddNewBedingung();
                                if (bed != null)
                                {
                                    bed.ReadFromRow(rowBedingung);
                                    // A Property condition whose String60 is null or empty is
                                    // removed again right after being read, so it never reaches
                                    // the caller.
                                    if (bed.TypBedingung == ETypBedingung.Property
                                        && string.IsNullOrEmpty(bed.String60))
                                    {
                                        einf.RemoveBedingung(bed);
                                    }
                                }
                            }
                            // Reset after the conditions are attached, so a rule just read counts
                            // as unchanged and Save leaves it alone.
                            einf.HasChanged = false;
                        }
                        erg.ListEinfaerbungen.Add(einf);
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.Log.Message(exception);
            }

            return erg;
        }

        /// <summary>
        /// Deletes a category in two steps with the same filter as Read: first the conditions of
        /// each matching rule, by Ids collected into a list before any delete runs, then the rule
        /// rows themselves.
        /// </summary>
        private void Delete(EKategorie kategorie, ESubKategorie unter)
        {
            string select;

            if (IsModelldatenbank())
            {
                // As in Read, the model-database query matches rows stored under either mode name.
                select = "select Id from Einfaerbung2 where Kategorie=" + ((int)kategorie).ToString() + " and SubKategorie=" + ((int)unter).ToString() + " and ( Modus='BESTAND' OR Modus='HE-Modell')";
            }
            else
            {
                select = "select Id from Einfaerbung2 where Kategorie=" + ((int)kategorie).ToString() + " and SubKategorie=" + ((int)unter).ToString() + " and Modus='" + this.Modus?.Replace("'", "''") + "'";
            }
            try
            {
                DbDataReader readerEinf = _directDb.Read(select);
                if (readerEinf.HasRows)
                {
                    List<int> ids = new List<int>();
                    while (readerEinf.Read())
                    {
                        ids.Add(readerEinf.GetInt32(0));
                    }
                    foreach (var id in ids)
                    {
                        _directDb.ExecuteDirectNonQuery("delete from EinfaerbeBedingung2 where Einfaerbung2Ref = " + id);
                        // A commit follows each condition delete, so the deletes done so far stay
                        // committed even if a later step fails.
                        Commit();
                    }
                }
                if (IsModelldatenbank())
                {
                    // In the model database, rule rows of this category stored under either mode
                    // name are deleted, matching the conditions removed above.
                    _directDb.ExecuteDirectNonQuery("delete from Einfaerbung2 where ( Modus='BESTAND' OR Modus='HE-Modell') and Kategorie = " + ((int)kategorie).ToString() + " and SubKategorie= " + ((int)unter).ToString());
                }
                else
                {
                    // Outside a model database only rules stored under this exact mode are
                    // removed, with quotes doubled as in Read.
                    _directDb.ExecuteDirectNonQuery("delete from Einfaerbung2 where Modus='" + this.Modus?.Replace("'", "''") + "' and Kategorie = " + ((int)kategorie).ToString() + " and SubKategorie= " + ((int)unter).ToString());
                }
                Commit();
            }
            catch (Exception exception)
            {
                Logger.Log.Message(exception);
            }
        }

        /// <summary>
        /// Replaces the stored rules of one category: everything matching kategorie, unter and the
        /// current mode is deleted, then each rule in the list is inserted with new Ids. The rows
        /// take their Modus, Kategorie and SubKategorie from each rule, not from the arguments. A
        /// null list leaves the database untouched; an empty list clears the category.
        /// </summary>
        public virtual void Write(IEinfaerbungen einfaerbungen, EKategorie kategorie, ESubKategorie unter)
        {
            if (einfaerbungen == null)
            {
                return;
            }
            // Lösche in der Datenbank alle Einfärbungen, die zur aktuellen Einfärbungenliste gehören. Identifikation
            // anhand Kategorie und ESubKategorie. 
            try
            {
                Delete(kategorie, unter);
                // schreibe alle Einfärbungen
                foreach (IEinfaerbung einfe in einfaerbungen.ListEinfaerbungen)
                {
                    Add(einfe);
                }
            }
            catch (Exception exception)
            {
                Logger.Log.Message(exception);
            }
        }

       /// <summary>
       /// Each rule gets a new Id from the update helper, and each condition a new Id plus the
       /// rule's Id as its reference, overwriting the old Ids. The stored row counts are read first
       /// and raised by the rows inserted: with a rule count of 10 and a rule holding three
       /// conditions, Einfaerbung2 becomes 11 and the condition count rises by 3.
       /// </summary>
       protected void Add(IEinfaerbung einfaerbung)
        {
            int counter = _directDb.RowCountTable("Einfaerbung2");
            // The Id is assigned before the try, so the rule keeps the new Id even if its insert
            // fails.
            einfaerbung.Id = _updateHelper.GetNextId();
            try
            {
                ExecuteDbCommand(einfaerbung);
                _directDb.SetRowCountTable("Einfaerbung2", ++counter);

                if (einfaerbung.EinfaerbeBedingungen != null)
                {
                    int countBed = _directDb.RowCountTable("EinfaerbeBedingung2");
                    foreach (IEinfaerbeBedingung bedind in einfaerbung.EinfaerbeBedingungen)
                    {
                        bedind.Id = _updateHelper.GetNextId();
                        bedind.EinfaerbungId = einfaerbung.Id;
                        ExecuteDbCommand(bedind);
                        countBed++;
                    }
                    // The condition count is written once after the loop, and only when every
                    // condition insert succeeded.
                    _directDb.SetRowCountTable("EinfaerbeBedingung2", countBed);
                }
                // Only a fully written rule is marked unchanged; after a failure HasChanged keeps
                // its value.
                einfaerbung.HasChanged = false;
            }
            catch (Exception exception)
            {
                Logger.Log.Message(exception);
            }
        }

        private void ExecuteDbCommand(IEinfaerbung einf)
        {
            _commandEinf = _directDb.GetInsertCommand("Einfaerbung2");
            _commandEinf.Parameters["@Version"].Value = einf.Version;
            _commandEinf.Parameters["@InternerName"].Value = einf.InternerName;
            _commandEinf.Parameters["@NameEinfaerbung"].Value = einf.NameEinfaerbung;
            _commandEinf.Parameters["@Modus"].Value = einf.Modus;
            _commandEinf.Parameters["@Kategorie"].Value = einf.Kategorie;
            _commandEinf.Parameters["@SubKategorie"].Value = einf.SubKategorie;
            _commandEinf.Parameters["@Program"].Value = einf.Program;
            _commandEinf.Parameters["@TypBedingung"].Value = einf.TypBedingung;
            _commandEinf.Parameters["@Data"].Value = DBNull.Value;
            _commandEinf.Parameters["@Name"].Value = einf.Id.ToString();
            _commandEinf.Parameters["@Id"].Value = einf.Id;
            _commandEinf.Parameters["@Kommentar"].Value = DBNull.Value;
            _commandEinf.Parameters["@LastModified"].Value = DateTime.Now;
            if (_commandEinf.Parameters.IndexOf("@Original_Id") >= 0)
                _commandEinf.Parameters["@Original_Id"].Value = einf.Id;

            _commandEinf.ExecuteNonQuery();
            Commit();
        }

        /// <summary>
        /// The reference column takes the Id of the linked rule object when there is one, else the
        /// stored EinfaerbungId, which Add sets to the rule's new Id beforehand.
        /// </summary>
        private void ExecuteDbCommand(IEinfaerbeBedingung bed)
        {
            _commandBed = _directDb.GetInsertCommand("Einfaerbebedingung2");
            if (bed.Einfaerbung != null)
            {
                _commandBed.Parameters["@Einfaerbung2Ref"].Value = bed.Einfaerbung.Id;
            }
            else
            {
                _commandBed.Parameters["@Einfaerbung2Ref"].Value = bed.EinfaerbungId;
            }

            _commandBed.Parameters["@Einfaerbung2"].Value = bed.EinfaerbungId;
            // A missing color index is written as a database null rather than a number.
            if (bed.EvdaniaColor.ColorIndex.HasValue)
            {
                _commandBed.Parameters["@Indexfarbe"].Value = bed.EvdaniaColor.ColorIndex.Value;
            }
            else
            {
                _commandBed.Parameters["@Indexfarbe"].Value = DBNull.Value;
            }
            _commandBed.Parameters["@TypBedingung"].Value = bed.TypBedingung;
            _commandBed.Parameters["@Von"].Value = bed.Von;
            _commandBed.Parameters["@Bis"].Value = bed.Bis;
            _commandBed.Parameters["@Enum"].Value = bed.Enum;
            _commandBed.Parameters["@String60"].Value = bed.String60;
            _commandBed.Parameters["@Bool"].Value = bed.Bool;
            _commandBed.Parameters["@Version"].Value = bed.Version;
            // The color is stored as the 32-bit ARGB integer from Color.ToArgb, e.g. opaque red
            // 0xFFFF0000 becomes -65536; no color gives a database null.
            if (bed.EvdaniaColor.Color.HasValue)
            {
                _commandBed.Parameters["@ColorArgb"].Value = bed.EvdaniaColor.Color.Value.ToArgb();
            }
            else
            {
                _commandBed.Parameters["@ColorArgb"].Value = DBNull.Value;
            }
            _commandBed.Parameters["@Name"].Value = bed.Id.ToString();
            _commandBed.Parameters["@Id"].Value = bed.Id;
            _commandBed.Parameters["@Kommentar"].Value = DBNull.Value;
            _commandBed.Parameters["@LastModified"].Value = DateTime.Now;
            if (_commandBed.Parameters.IndexOf("@Original_Id") >= 0)
                _commandBed.Parameters["@Original_Id"].Value = bed.Id;

            _commandBed.ExecuteNonQuery();
            Commit();
        }

        /// <summary>
        /// Speichere die übergebene Einfaerbung
        /// </summary>
        public void Save(IEinfaerbung einfaerbung)
        {
            // Nothing is written for a null rule or one whose HasChanged is false, as after Read
            // or a successful Add.
            if (einfaerbung == null)
            {
                return;
            }
            if (!einfaerbung.HasChanged)
            {
                return;
            }
            try
            {
                // Delete with false keeps the in-memory conditions, so Add re-inserts the rule and
                // all of them under new Ids.
                Delete(einfaerbung, false);
                Add(einfaerbung);
            }
            catch (Exception exception)
            {
                Logger.Log.Message(exception);
            }
        }

        /// <summary>
        /// Removes the conditions before the rule row, both by the rule's current Id, then sets Id
        /// to -1. With clearBedingungen the in-memory conditions are dropped too. The commit here
        /// goes straight to the database without saving the next-id counter.
        /// </summary>
        private void Delete(IEinfaerbung einfaerbung, bool clearBedingungen)
        {
            if (einfaerbung == null)
            {
                return;
            }
            _directDb.ExecuteDirectNonQuery("delete from EinfaerbeBedingung2 where Einfaerbung2Ref=" + einfaerbung.Id.ToString());
            _directDb.ExecuteDirectNonQuery("delete from Einfaerbung2 where Id = " + einfaerbung.Id.ToString());
            if (clearBedingungen)
            {
                einfaerbung.ClearBedingungen();
            }
            einfaerbung.Id = -1; // keine Datenbankzuordnung
            _directDb.Commit();
        }

        /// <summary>
        /// Removes the rule from the database and also empties its condition list.
        /// </summary>
        public void Delete(IEinfaerbung einfaerbung)
        {
            Delete(einfaerbung, true);
        }

        /// <summary>
        /// Prüft auf vorhandene Gruppen in der gerade aktiven Datenbank
        /// </summary>
        public bool HasGroups()
        {
            // True only when GRUPPE reports a positive count; a null or DBNull result, a zero
            // count or any error gives false.
            try
            {
                object count = _directDb.ReadSingleValue("select count(*) from GRUPPE");
                if (count == null || count == DBNull.Value)
                {
                    return false;
                }
                if (Convert.ToInt32(count) > 0)
                {
                    return true;
                }
            }
            catch (Exception exception)
            {
                // An error whose message contains "table unknown", in any letter case, is passed
                // over silently; any other error is shown in a message box before false is
                // returned.
                if (!exception.Message.ToLower().Contains("table unknown"))
                {
                    // am xls wirft die Abfrage auf die Gruppe einen Fehler, weil die Tabelle nicht vorhanden ist.
                    System.Windows.Forms.MessageBox.Show(exception.Message);
                }
            }

            return false;
        }

        /// <summary>
        /// Persists the next-id counter of the update helper and commits the database, as the
        /// database rolls back at Close what is not committed.
        /// </summary>
        public void Commit()
        {
            // Without an update helper only the database is committed.
            if (_updateHelper != null)
            {
                _updateHelper.SaveNextId();
            }
            _directDb.Commit();
        }

    }
}
