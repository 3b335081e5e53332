/*
 * Upgrades an existing result database in version-gated steps around a schema check. For versions
 * 613 to 710 that have an EXTRAN_2D program entry, it creates KNOTENLAUFEND2D when missing and
 * fills it from LAU_GL_S. Below 901 it drops four views. ExtranSystem.CheckReportDatabaseSchema
 * then runs, and the version read before that check decides whether the DROSSEL column copy runs.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.IO.Logger;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    public class UpdateDatabase : IUpdateDB
    {
        /// <summary>
        /// Defaults to true and is passed to the schema check.
        /// </summary>
        private bool allowMessageBox = true;

        public bool AllowMessageBox
        {
            get { return allowMessageBox; }
            set { allowMessageBox = value; }
        }

        public bool Update(DirectDatabase datenbank)
        {
            ExtranSystem system = new ExtranSystem();
            // The bounds mean versions 613 through 710, so a version of 711 skips this step.
            if (datenbank.DBVersion < 711 && datenbank.DBVersion > 612 && datenbank.GetProgInfo("EXTRAN_2D") != null)
            {
                bool table2dFound = true;
                try
                {
                    // Any exception from GetTable is read as the table not existing.
                    datenbank.GetTable("KNOTENLAUFEND2D");
                }
                catch (Exception)
                {
                    table2dFound = false;
                }
                if (!table2dFound)
                {
                    //Create 2d table
                    datenbank.CreateTable<ResultOutputAttribute>(typeof(KnotenLaufend2D), "KNOTENLAUFEND2D", false);
                    // The new table is committed before ExportToResultDB writes rows into it.
                    datenbank.Commit();

                    var readLangzeit2d = datenbank.ReadSelect("SELECT ID, KNOTEN, ZEITPUNKT, NETTOABFLUSSAN2D FROM LAU_GL_S");
                    while (readLangzeit2d.Read())
                    {
                        KnotenLaufend2D knotenLaufend2d = new KnotenLaufend2D();
                        knotenLaufend2d.Id = readLangzeit2d.GetInt32(0);
                        knotenLaufend2d.Knoten = readLangzeit2d.GetString(1);
                        knotenLaufend2d.Zeitpunkt = EvdaniaDateTimeConverter.GetDateTimeEvdania(readLangzeit2d, 2);
                        // Rows whose net outflow is null are skipped, so they get no
                        // KNOTENLAUFEND2D row.
                        if (!readLangzeit2d.IsDBNull(3))
                        {
                            knotenLaufend2d.NettoAbflussBilanz = readLangzeit2d.GetDouble(3);
                            knotenLaufend2d.ExportToResultDB(datenbank);
                        }
                    }
                    readLangzeit2d.Close();
                }
            }

            if (datenbank.DBVersion < 901)
            {
                // Only MsSql gets "IF EXISTS "; for other managers a missing view throws, and the
                // empty catch ignores it.
                string IfExists = datenbank.DbManagerType == EnumDbManagerType.MsSql ? "IF EXISTS " : String.Empty;
                string[] viewNames = { "MAXWERTSCHACHT", "MAXWERTAUSLASS", "MAXWERTHALTUNGEN", "MAXWERTSPEICHERSCHAECHTE" };
                foreach (string viewName in viewNames)
                {
                    try
                    {
                        datenbank.ExecuteDirectNonQuery(String.Format("DROP VIEW {0}{1}", IfExists, viewName));
                    }
                    catch (Exception) { }
                }
                datenbank.Commit();
            }

            // Read before the schema check, so the 939 gate uses the version the database had on
            // entry.
            int dbVersionBefore = datenbank.DBVersion;

            // This value is returned unchanged, and false skips the DROSSEL step.
            bool result = system.CheckReportDatabaseSchema(datenbank, allowMessageBox);

            if (result == true)
            {
                // Copy Drossel Offset to Sohlabstand (DB versions below 939)
                if (dbVersionBefore < 939)
                {
                    try
                    {
                        // The double-quoted OFFSET is a column identifier, so each DROSSEL row
                        // gets its own OFFSET value copied into SOHLABSTAND; a failure is only
                        // logged and does not change the result.
                        datenbank.ExecuteDirectNonQuery(@"UPDATE DROSSEL SET SOHLABSTAND = ""OFFSET""");
                        datenbank.Commit();
                    }
                    catch (Exception e)
                    {
                        Log.Message("Failed to copy Drossel Offset to Sohlabstand");
                        Log.Message(e.ToString());
                    }
                }
            }

            return result;
        }
    }
}
