/*
 * Carries out one evaluation run. It loads the model database into a lazily created ExtranSystem
 * and looks up the lzpar and okpar sets by name. When lzpar is found it is checked and evaluated,
 * and okpar is not used. Otherwise the okpar result databases of the events marked for calculation
 * are merged by maximum into the output file. Run returns 0 or one of Program's exit codes and
 * leaves any text in Message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Gui;
using Evdania.Langzeit.Properties;
using Evdania.Viewer;

namespace Evdania.Langzeit;

public class ResultManager
{
    /// <summary>
    /// The value -1 means no system is registered yet, and Init creates and registers one only in
    /// that state.
    /// </summary>
    protected int keyExtranSystem = -1;
    private LangzeitParametersatzDO lzpar;
    private OtterKoenigerParametersatzDO okpar;

    protected EvdaniaSystem extranSystem;

    public string ModellIdbm { get; set; }

    public string ResultIdbf { get; set; }

    /// <summary>
    /// if set, standard values are used for missing overflow volumes
    /// </summary>
    public bool SetStandard { get; set; }

    public string Message { get; private set; }

    public string LangzeitParameter { get; set; }

    public string OtterKoenigerParameter { get; set; }

    public EvdaniaSystem ExtranSystem
    {
        get
        {
            if (extranSystem == null)
            {
                Init();
            }

            return extranSystem;
        }
    }

    private void Init()
    {
        if (keyExtranSystem == -1)
        {
            extranSystem = new ExtranSystem();
            // The key from the store is written back into the system so that the two stay linked.
            keyExtranSystem = EvdaniaSystemStore<EvdaniaSystem>.Instance.RegisterEvdaniaSystem(extranSystem);
            ((ExtranSystem)extranSystem).KeySystem = keyExtranSystem;
        }
    }

    public int Run()
    {
        int retValue = 0;

        try
        {
            // Only EvdaniaDatabaseException becomes code 41. Other exceptions reach the caller,
            // which maps them to 2.
            Modelldatenbank(ModellIdbm);
        }
        catch (EvdaniaDatabaseException e)
        {
            Message = e.Message;
            return 41;
        }

        okpar = ExtranSystem.GetByName<OtterKoenigerParametersatzDO>(OtterKoenigerParameter, false);
        lzpar = ExtranSystem.GetByName<LangzeitParametersatzDO>(LangzeitParameter, false);
        // A null result counts as an error only when a name was given, because one of the two sets
        // may be left empty.
        if (lzpar == null && !string.IsNullOrEmpty(LangzeitParameter))
        {
            Message = string.Format(Resources.WrongLzPar, LangzeitParameter);
            return 42;
        }

        if (okpar == null && !string.IsNullOrEmpty(OtterKoenigerParameter))
        {
            Message = string.Format(Resources.WrongOkPar, OtterKoenigerParameter);
            return 43;
        }

        if (lzpar != null)
        {
            Check check = new(lzpar);
            if (!check.Test(SetStandard))
            {
                Message = check.Message;
                return 44;
            }

            // The output file is set only after the check has passed.
            lzpar.ErgebnisAusgabedatei = ResultIdbf;
        }
        else
        {
            // This branch is reached only when LangzeitParameter is empty. Program then guarantees
            // an okpar name, and a name that is not found already returned 43, so okpar is set
            // here.
            okpar.ErgebnisAusgabedatei = ResultIdbf;
        }

        StringBuilder sb = new();
        Console.WriteLine();
        if (lzpar != null)
        {
            LangzeitAuswertungsManager manager = new();
            // The handler is attached only for the duration of Auswertung, and each report event
            // prints an "X" as progress.
            manager.ReportEvent += manager_ReportEvent;
            manager.Auswertung(lzpar);
            manager.ReportEvent -= manager_ReportEvent;
            Console.WriteLine();
            foreach (string msg in manager.Meldungen)
            {
                sb.AppendLine(msg);
            }

            // Any message from the manager turns a finished evaluation into code 51, and the
            // collected lines end up in Message.
            if (sb.Length > 0)
            {
                retValue = 51;
            }
        }
        else
        {
            Evdania.Extran.Gui.Maximalauswertung auswertung = new();
            List<string> list = new();
            List<OtterKoenigerEreignisDO> events = okpar.GetSimpleEreignisListe();
            string modelDbfDir = okpar.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
            foreach (OtterKoenigerEreignisDO ereignisDO in events)
            {
                // Events not marked Berechnen are skipped. A missing result sets 50 but does not
                // stop the loop, so the remaining files are still merged.
                if (ereignisDO.Berechnen)
                {
                    if (ereignisDO.IstErgebnisVorhanden())
                    {
                        string idbf = ereignisDO.Ergebnisdatenbank();
                        // Relative result paths are resolved against the model database directory.
                        // For example, "e1.idbf" becomes modelDbfDir\e1.idbf.
                        if (!Path.IsPathRooted(idbf))
                        {
                            idbf = Path.Combine(modelDbfDir, idbf);
                        }

                        if (!File.Exists(idbf))
                        {
                            Console.WriteLine(string.Format(Resources.LZErgebnisNichtVorhanden, ereignisDO.Nr,
                                ereignisDO.Ergebnisdatenbank()));
                            retValue = 50;
                            continue;
                        }

                        list.Add(idbf);
                    }
                    else
                    {
                        Console.WriteLine(string.Format(Resources.LZErgebnisNichtVorhanden, ereignisDO.Nr,
                            ereignisDO.Ergebnisdatenbank()));
                        retValue = 50;
                    }
                }
            }

            Vergleichsfunktion function = Vergleichsfunktion.Maximum;
            string ergebnisFile;
            // The output file uses the same rule: a rooted path is kept and a relative one goes
            // under the model database directory.
            if (Path.IsPathRooted(okpar.ErgebnisAusgabedatei))
            {
                ergebnisFile = okpar.ErgebnisAusgabedatei;
            }
            else
            {
                ergebnisFile = Path.Combine(modelDbfDir, okpar.ErgebnisAusgabedatei);
            }

            try
            {
                // When Start succeeds, the name of each file it produces is printed. An
                // InvalidDataException sets 45, which replaces an earlier 50.
                if (auswertung.Start(ergebnisFile, "EXTRAN", string.Empty, list, function))
                {
                    Console.WriteLine(auswertung._filename);
                    while (auswertung.NextFile())
                    {
                        Console.WriteLine(auswertung._filename);
                    }
                }
            }
            catch (InvalidDataException ex)
            {
                Console.WriteLine(ex.Message);
                retValue = 45;
            }
            finally
            {
                // The manager is closed whether Start succeeds or throws.
                auswertung.Manager.Close();
            }
        }

        // In the okpar branch sb stays empty, so Message is cleared.
        Message = sb.ToString();
        return retValue;
    }

    private void manager_ReportEvent(LZReportEventArgs args)
    {
        Console.Write("X");
    }

    /// <summary>
    /// Opens the model database and copies its data into ExtranSystem, then closes the database.
    /// The lookups in Run read the loaded system, not the open file. A failed open closes a partly
    /// opened database and rethrows the exception for Run to turn into 41.
    /// </summary>
    private void Modelldatenbank(string dateiname)
    {
        try
        {
            ExtranSystem.OpenModelDatabaseForImport(dateiname, false);
        }
        catch (EvdaniaDatabaseException)
        {
            if (ExtranSystem.ModelDatabase != null)
            {
                ExtranSystem.CloseSimpleModelDatabase();
            }

            throw;
        }

        ExtranSystem.FillFromModelDatabase();
        // A converted database is closed through CloseModelDatabase. Otherwise only the
        // ModelDatabase object is closed, when one exists.
        if (ExtranSystem.DbHasBeenConverted)
        {
            ExtranSystem.CloseModelDatabase();
        }
        else
        {
            if (ExtranSystem.ModelDatabase != null)
            {
                ExtranSystem.ModelDatabase.Close();
            }
        }
    }
}
