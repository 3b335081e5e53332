/*
 * Runs a console import into a single model database. Start opens the file named by Idbm, or
 * creates it when it is missing, and checks the coordinate system options. It then runs every
 * import whose source path is set, in a fixed order, against the one shared extranSystem. Each
 * import method builds its own reader or NetzImport around that shared system, so all data lands
 * in the same open database. Entities added by network imports may then be reprojected, and the
 * database is saved only when it has changed.
 */
using System.Linq;
using System.Collections.Generic;
using DotSpatial.Projections;
using HE_Import.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.IsybauXML;
using Evdania.HE_Editor.Core;
using PelraRo;
using System;
using System.IO;

namespace HE_Import
{
  public class Import
  {
    /// <summary>
    /// Path of the target model database; Start creates it when no file exists there.
    /// </summary>
    public string Idbm { get; set; }
    public string RegenMD { get; set; }
    public string RegenUVF { get; set; }
    public string NetzMDB { get; set; }
    public string NetzNET { get; set; }
    public string Sonderprofile { get; set; }

    public string Isybau2006 { get; set; }
    public string Isybau2013 { get; set; }
    public string Isybau2017 { get; set; }
    public string Isybau2024 { get; set; }

    public string Kostra { get; set; }
    public string RainName { get; set; }
    public string KostraName { get; set; }

    /// <summary>
    /// Passed unchanged to the UVF rain import and set only by the uvfsum switch.
    /// </summary>
    public bool UVFSum { get; set; }

    public string IdbmNet { get; set; }
    public string IdbmParam { get; set; }

    /// <summary>
    /// True as soon as any one of the three paths is null or empty, so it is false only when all
    /// three are given.
    /// </summary>
    private bool IsNetzImport
    {
      get
      {
        return string.IsNullOrEmpty(NetzMDB) || string.IsNullOrEmpty(NetzNET) ||
               string.IsNullOrEmpty(IdbmNet);
      }
    }

    /// <summary>
    /// Cache for PInfoParamQuelle; once built, it is returned even if QuellKBSEPSG changes
    /// afterwards.
    /// </summary>
    ProjectionInfo _pInfoParamQuelle;
    public int? QuellKBSEPSG { get; set; }

    /// <summary>
    /// Null when no source EPSG code was given; otherwise the projection is built on first access,
    /// so an unknown code can throw here.
    /// </summary>
    private ProjectionInfo PInfoParamQuelle
    {
      get
      {
        if (QuellKBSEPSG == null)
        {
          return null;
        }

        if (_pInfoParamQuelle != null)
        {
          return _pInfoParamQuelle;
        }

        _pInfoParamQuelle = ProjectionInfo.FromEpsgCode(QuellKBSEPSG.Value);
        return _pInfoParamQuelle;
      }
    }

    ProjectionInfo _pInfoParamZiel;

    public int? ZielKBSEPSG { get; set; }

    /// <summary>
    /// Built lazily from ZielKBSEPSG and cached in _pInfoParamZiel, in the same way as
    /// PInfoParamQuelle.
    /// </summary>
    private ProjectionInfo PInfoParamZiel
    {
      get
      {
        if (ZielKBSEPSG == null)
        {
          return null;
        }

        if (_pInfoParamZiel != null)
        {
          return _pInfoParamZiel;
        }

        _pInfoParamZiel = ProjectionInfo.FromEpsgCode(ZielKBSEPSG.Value);
        return _pInfoParamZiel;
      }
    }

    /// <summary>
    /// Coordinate system stored in the opened model database; null when it has none or when
    /// extranSystem is null or not an ExtranSystem.
    /// </summary>
    private ProjectionInfo PInfoZielIdbf
    {
      get { return (extranSystem as ExtranSystem)?.Koordinatenbezugssystem; }
    }

    EvdaniaSystem extranSystem;
    /// <summary>
    /// Set only when Start creates the database, so a failed coordinate check deletes a file this
    /// run made and never an existing one.
    /// </summary>
    bool _targetIDBFNewlyCreated = false;
    public void Start()
    {
      // Without a target database nothing can be opened, so the run ends before any system is
      // created.
      if (string.IsNullOrEmpty(Idbm))
      {
        Console.WriteLine(Resources.IdbfEmpty);
        return;
      }

      try
      {
        extranSystem = new ExtranSystem();
        ((ExtranSystem) extranSystem).RohrFullCalculator = new RohrFullCalculator();
        extranSystem.IsGips = false;

        // A missing file is created as a new model database rather than reported as an error.
        if (File.Exists(Idbm) == false)
        {
          Console.WriteLine(Resources.NewModeldatabase, Idbm);
          extranSystem.NewModelDatabase(Idbm, string.Empty, true);
          _targetIDBFNewlyCreated = true;
        }
        else
        {
          Console.WriteLine(Resources.OpenModeldatabase, Idbm);
          using (FlaecheDO.GetInterruptHaltungsberechnungToken())
          {
            // The lock is requested before loading; every later exit from Start calls
            // ReleaseDatabaseLock for it.
            extranSystem.ModelDatabase.WithLock = true;
            extranSystem.LoadModelDatabase(Idbm, true, true);
          }
        }
      }
      catch (Exception e)
      {
        // A failure while creating or opening ends the run with only the message printed; no
        // import is tried.
        Console.WriteLine(e.Message);
        return;
      }

      string msg;
      bool kbsOk;
      try
      {
        // The projection properties are first built inside this check, so an exception from an
        // EPSG code becomes a failed check that carries its message.
        kbsOk = VerifyKBSParams(out msg);
      }
      catch (Exception e)
      {
        msg = e.Message;
        kbsOk = false;
      }

      // On a failed check, the database is released and closed before any import runs.
      if (kbsOk == false)
      {
        Console.WriteLine(msg);

        extranSystem.ReleaseDatabaseLock();
        extranSystem.Close();
        extranSystem = null;

        // falls die Datei neu angelegt wurde, muss sie wieder gelöscht werden
        if (_targetIDBFNewlyCreated)
        {
          // The database has been released and closed above, so the file can be deleted.
          File.Delete(Idbm);
        }

        return;
      }

      // Snapshot of the system before the imports; the diff taken against it after the imports
      // yields the entities the imports added.
      var targetSystemClone = new ExtranSystem();

      if (IsNetzImport)
      {
        // Filled only when IsNetzImport holds, which is also the only case in which the diff is
        // taken.
        extranSystem.CopySystem(targetSystemClone);
      }

      try
      {
        // Becomes true as soon as a path is given, even if that import then stops early on a
        // missing file or name.
        bool bResult = false;

        // Imports run in this fixed order, all in one try, so an exception in any of them skips
        // the later imports and the save.
        if (string.IsNullOrEmpty(Sonderprofile) == false)
        {
          ImportSonderprofile();
          bResult = true;
        }

        if (string.IsNullOrEmpty(RegenMD) == false)
        {
          ImportRegenMD();
          bResult = true;
        }

        if (string.IsNullOrEmpty(RegenUVF) == false)
        {
          ImportRegenUVF();
          bResult = true;
        }

        if (string.IsNullOrEmpty(Kostra) == false)
        {
          ImportKostra();
          bResult = true;
        }

        if (string.IsNullOrEmpty(Isybau2024) == false)
        {
          ImportIsybau(Isybau2024, IsyBauNorm.Isybau2024, Resources.ImportIsybau2024);
          bResult = true;
        }

        if (string.IsNullOrEmpty(Isybau2017) == false)
        {
          ImportIsybau(Isybau2017, IsyBauNorm.Isybau2017, Resources.ImportIsybau2017);
          bResult = true;
        }

        if (string.IsNullOrEmpty(Isybau2013) == false)
        {
          ImportIsybau(Isybau2013, IsyBauNorm.Isybau2013, Resources.ImportIsybau2013);
          bResult = true;
        }

        if (string.IsNullOrEmpty(Isybau2006) == false)
        {
          ImportIsybau(Isybau2006, IsyBauNorm.Isybau2006, Resources.ImportIsybau2006);
          bResult = true;
        }

        if (string.IsNullOrEmpty(NetzMDB) == false)
        {
          ImportMDB();
          bResult = true;
        }

        if (string.IsNullOrEmpty(NetzNET) == false)
        {
          ImportNet6();
          bResult = true;
        }

        if (string.IsNullOrEmpty(IdbmNet) == false)
        {
          ImportIdbmNet();
          bResult = true;
        }

        if (string.IsNullOrEmpty(IdbmParam) == false)
        {
          ImportIdbmParam();
          bResult = true;
        }

        if (bResult == false)
        {
          Console.WriteLine(Resources.MissingParameter);
        }

        // Nothing is saved unless an import changed the database.
        if (extranSystem.ModelDatabase.HasChanged)
        {
          if (IsNetzImport && ShallReprojectNewlyAddedEntities())
          {
            var ents =
              targetSystemClone.GetEntityDiffForType(extranSystem, typeof (IProjectableGeometry))
                .Cast<IProjectableGeometry>().ToList();
            // Only geometry objects are reprojected; other new entities keep their coordinates.
            ReprojectNewlyAddedEntities(ents);
          }

          // IDBF hat ein KBS und die Parameterzieldatei hat ein KBS, dann wird das KBS der Zieldatei nicht angepasst
          if (PInfoParamZiel != null && PInfoZielIdbf == null)
          {
            ((ExtranSystem) extranSystem).Koordinatenbezugssystem = PInfoParamZiel;
          }

          Console.WriteLine(Resources.Speichern);

          extranSystem.SaveModelDatabase();
        }
      }
      catch (Exception x)
      {
        Console.WriteLine(x.Message);
      }
      finally
      {
        // Runs after success and after an exception alike, so the lock is always released once the
        // imports have started.
        extranSystem.ReleaseDatabaseLock();
        extranSystem.Close();
        extranSystem = null;
      }
    }

    /// <summary>
    /// Accepted combinations: if the database has a coordinate system, no target code may be given
    /// and a source code is optional. Without one, a source code needs a target code. For example,
    /// a database with a system plus quellkbs and zielkbs fails with ZielKBSMustBeNull.
    /// </summary>
    bool VerifyKBSParams(out string msg)
    {
      msg = string.Empty;

      if (PInfoZielIdbf != null)
      {
        if (PInfoParamQuelle != null)
        {
          if (PInfoParamZiel != null)
          {
            msg = Resources.ZielKBSMustBeNull;
            return false;
          }
          return true;
        }

        if (PInfoParamZiel != null)
        {
          msg = Resources.ZielKBSMustBeNull;
          return false;
        }

        return true;
      }

      if (PInfoParamQuelle != null)
      {
        if (PInfoParamZiel != null)
        {
          return true;
        }
        msg = Resources.QuellKBSWithoutZielKBS;
        return false;
      }

      // Reading the property builds the target projection, so an invalid target code given alone
      // still throws inside this check.
      _ = PInfoParamZiel;

      return true;
    }

    /// <summary>
    /// Reprojection happens in two cases. In the first, the database has a system and only a source
    /// code is given, so data goes from source into the database system. In the second, the
    /// database has none and both codes are given, and they must differ. Two equal codes on a
    /// database without a system therefore give no reprojection.
    /// </summary>
    bool ShallReprojectNewlyAddedEntities()
    {
      if (PInfoZielIdbf != null && PInfoParamQuelle != null && PInfoParamZiel == null)
      {
        return true;
      }

      if (PInfoZielIdbf == null && PInfoParamQuelle != null && PInfoParamZiel != null)
      {
        return PInfoParamQuelle.AuthorityCode != PInfoParamZiel.AuthorityCode;
      }

      return false;
    }

    /// <summary>
    /// Uses the same two cases as ShallReprojectNewlyAddedEntities and is called only after it
    /// returned true, so src and targ are both set.
    /// </summary>
    void ReprojectNewlyAddedEntities(List<IProjectableGeometry> ents)
    {
      ProjectionInfo src = null, targ = null;

      if (PInfoZielIdbf != null && PInfoParamQuelle != null && PInfoParamZiel == null)
      {
        src = PInfoParamQuelle;
        targ = PInfoZielIdbf;
      }

      if (PInfoZielIdbf == null && PInfoParamQuelle != null && PInfoParamZiel != null)
      {
        src = PInfoParamQuelle;
        targ = PInfoParamZiel;
      }

      bool reprojected;
      // Whether anything was reprojected is not used.
      ExtranSystem.ReprojectEntities(ents, src, targ, null, false, out reprojected);
    }

    private void ImportSonderprofile()
    {
      Console.WriteLine(Resources.ImportSonderprofile, Sonderprofile);

      if (File.Exists(Sonderprofile) == false)
      {
        Console.WriteLine(Resources.MissingFile, Sonderprofile);
        return;
      }

      ExtranIOManager iomgr = new ExtranIOManager();
      iomgr.ExtranSystem = (ExtranSystem) extranSystem;
      iomgr.Import.Sonderprofildatei(Sonderprofile, string.Empty);
      // The whole system is validated after the profiles are read in.
      extranSystem.ValidateClassAll();
    }

    void ImportRegenMD()
    {
      Console.WriteLine(Resources.ImportRegenMD, RegenMD);

      // A rain series name is required before any file is read.
      if (string.IsNullOrEmpty(RainName))
      {
        Console.WriteLine(Resources.MissingRainName);
        return;
      }

      // A path containing an asterisk skips the existence check and is expanded as a pattern. For
      // example, a folder path ending in *.md searches that folder with the pattern *.md, while a
      // plain file name matches only itself.
      if (File.Exists(RegenMD) == false && RegenMD.Contains("*") == false)
      {
        Console.WriteLine(Resources.MissingFile, RegenMD);
        return;
      }

      ExtranIOManager iomgr = new ExtranIOManager();
      iomgr.ExtranSystem = (ExtranSystem) extranSystem;

      // The search runs in the directory of the given path, or in the current working directory
      // when none is given. A pattern with no match gives an empty list, which is passed on as is.
      var dirMD = Path.GetDirectoryName(RegenMD);
      var files = Directory.GetFiles(string.IsNullOrEmpty(dirMD) ? "." : dirMD, Path.GetFileName(RegenMD));
      // The importer reports problems as text; an empty result prints nothing.
      var sResult = iomgr.Import.Regendateien(files, RainName, false);
      if (string.IsNullOrEmpty(sResult) == false)
      {
        Console.WriteLine(sResult);
      }
    }

    void ImportRegenUVF()
    {
      Console.WriteLine(Resources.ImportRegenUVF, RegenUVF);

      if (string.IsNullOrEmpty(RainName))
      {
        Console.WriteLine(Resources.MissingRainName);
        return;
      }

      if (File.Exists(RegenUVF) == false && RegenUVF.Contains("*") == false)
      {
        Console.WriteLine(Resources.MissingFile, RegenUVF);
        return;
      }

      ExtranIOManager iomgr = new ExtranIOManager();
      iomgr.ExtranSystem = (ExtranSystem) extranSystem;

      // Directory and pattern are resolved exactly as in ImportRegenMD.
      var dirUVF = Path.GetDirectoryName(RegenUVF);
      var files = Directory.GetFiles(string.IsNullOrEmpty(dirUVF) ? "." : dirUVF, Path.GetFileName(RegenUVF));
      // UVFSum is passed through to the UVF reader unchanged.
      var sResult = iomgr.Import.RegendateienUVF(RainName, files, false, UVFSum);
      if (string.IsNullOrEmpty(sResult) == false)
      {
        Console.WriteLine(sResult);
      }
    }

    private void ImportKostra()
    {
      Console.WriteLine(Resources.ImportKostra, Kostra);

      // A KOSTRA name is required; without it the file is not read.
      if (string.IsNullOrEmpty(KostraName))
      {
        Console.WriteLine(Resources.MissingKostraName);
        return;
      }

      ImportKostraXml import = new ImportKostraXml((ExtranSystem) extranSystem);
      import.SetNames(Kostra, KostraName);
      import.ReadKostraFile();
    }

    void ImportIsybau(string datei, IsyBauNorm isybau, string meldung)
    {
      Console.WriteLine(meldung, datei);

      if (File.Exists(datei) == false)
      {
        Console.WriteLine(Resources.MissingFile, datei);
        return;
      }

      // The importer class follows the norm, and Isybau2006 or any other value falls to
      // StammImporter.
      StammImporterBase import;
      if (isybau == IsyBauNorm.Isybau2013)
      {
        import = new Evdania.Extran.IsybauXML.ImportStamm2013.StammImporter2013();
      }
      else
        if (isybau == IsyBauNorm.Isybau2017)
      {
        import = new Evdania.Extran.IsybauXML.ImportStamm2013.StammImporter2017();
      }
      else
        if (isybau == IsyBauNorm.Isybau2024)
      {
        import = new StammImporter2024();
      }
      else
      {
        import = new StammImporter();
      }

      import.Validate(datei);
      // A schema error is only printed; opening and reading go ahead regardless.
      if (import.IsValid == false)
      {
        Console.WriteLine(Resources.IsybauSchema, import.ValidationError);
      }

      import.Open(datei, isybau);
      Kollektive ks = new Kollektive();
      // PreRead fills the collectives; a false result prints the validation error instead of
      // importing.
      if (import.PreRead(ref ks))
      {
        NetzImportIsybauOptionen opts = new NetzImportIsybauOptionen();
        // The first master data collective is mandatory; a file without one stops here.
        if (ks.StammdatenKollektive.Count > 0)
        {
          opts.StammdatenKollektiv = ks.StammdatenKollektive[0].Name;
        }
        else
        {
          Console.WriteLine(Resources.KeineStammdaten);
          return;
        }

        // The first hydraulic collective is optional and is used only when one exists.
        if (ks.HydraulikKollektive.Count > 0)
        {
          opts.HydraulikdatenKollektiv = ks.HydraulikKollektive[0].Name;
        }

        opts.HauptFlImportEinzel = true;
        opts.HauptFlImportSammel = true;
        opts.HmGImportEinzeflflaechenInAg = true;
        opts.HmGImportSammelflaechenInAg = true;
        opts.HoGImportEinzelflflaechen = true;
        opts.HoGImportSammelflaechen = true;
        opts.ProfilNrBeibehalten = true;

        // Update-append mode with an empty object list and the options set above.
        NetzImport netzimport = new NetzImport((ExtranSystem) extranSystem, datei, Isynorm2Netzimport(isybau),
            EMergeOption.UpdateAppend, new List<ENetzImportObjekte>(), true, false, false, opts,
            false) {ConsoleApplication = true};
        netzimport.Import(null);
      }
      else
      {
        Console.WriteLine(import.ValidationError);
      }
    }

    /// <summary>
    /// Any norm other than 2013, 2017 or 2024, including 2006, maps to the 2006 XML import.
    /// </summary>
    private ENetzImport Isynorm2Netzimport(IsyBauNorm norm)
    {
      switch (norm)
      {
        case IsyBauNorm.Isybau2013:
          return ENetzImport.Isybau2013Xml;
        case IsyBauNorm.Isybau2017:
          return ENetzImport.Isybau2017Xml;
        case IsyBauNorm.Isybau2024:
          return ENetzImport.Isybau2024Xml;
        default:
          return ENetzImport.Isybau2006Xml;
      }
    }

    private void ImportMDB()
    {
      Console.WriteLine(Resources.ImportMDB, NetzMDB);

      if (File.Exists(NetzMDB) == false)
      {
        Console.WriteLine(Resources.MissingFile, NetzMDB);
        return;
      }

      // Network file import with no options object, merged in update-append mode like the other
      // network imports.
      NetzImport import = new NetzImport((ExtranSystem) extranSystem, NetzMDB, ENetzImport.He6Mdb,
          EMergeOption.UpdateAppend, new List<ENetzImportObjekte>(), true, false, false, null,
          false) {ConsoleApplication = true};
      import.Import(null);
    }

    private void ImportNet6()
    {
      Console.WriteLine(Resources.ImportNet6, NetzNET);

      if (File.Exists(NetzNET) == false)
      {
        Console.WriteLine(Resources.MissingFile, NetzNET);
        return;
      }

      NetzImport import = new NetzImport((ExtranSystem) extranSystem, NetzNET, ENetzImport.He6Netzdatei, EMergeOption.UpdateAppend,
          new List<ENetzImportObjekte>(), true, false, false, null, false)
      {
        ConsoleApplication = true
      };
      import.Import(null);
    }

    private void ImportIdbmNet()
    {
      Console.WriteLine(Resources.ImportIdbfNet, IdbmNet);

      if (File.Exists(IdbmNet) == false)
      {
        Console.WriteLine(Resources.MissingFile, IdbmNet);
        return;
      }

      // The object kinds as 056's ENetzImportObjekte groups them: Haltung, Knoten, Pumpe, Auslass and Speicher
      // are its Elemente, Sonderprofil(Neu) its Sonderprofile, Flaeche its Einzelflaechen, Einleiter its
      // Einzeleinleiter, EZG and EZGFlaechen its Einzugsflaechen, EZGDw its Siedlungstypen; GerinneparameterQ,
      // BerechnungsLaufInformation, Kanalstrang, Foto, ZVSingle, Abflusssummenlinie, BerechnungSanFlaeche and
      // GeometrieTeilEZG have no kind there.
      var typen = new List<ENetzImportObjekte>();
      typen.Add(ENetzImportObjekte.Elemente);
      typen.Add(ENetzImportObjekte.Sonderprofile);
      typen.Add(ENetzImportObjekte.Regenschreiber);
      typen.Add(ENetzImportObjekte.Einzelflaechen);
      typen.Add(ENetzImportObjekte.Einzeleinleiter);
      typen.Add(ENetzImportObjekte.Einzugsflaechen);
      typen.Add(ENetzImportObjekte.Siedlungstypen);

      // Unlike the MDB and NET imports, only the listed object kinds are requested.
      NetzImport import = new NetzImport((ExtranSystem) extranSystem, IdbmNet, ENetzImport.He8IdbmModellDb, EMergeOption.UpdateAppend,
          typen, false, false, false, null, false) {ConsoleApplication = true};
      import.Import(null);
    }

    private void ImportIdbmParam()
    {
      Console.WriteLine(Resources.ImportIdbfParam, IdbmParam);

      if (File.Exists(IdbmParam) == false)
      {
        Console.WriteLine(Resources.MissingFile, IdbmParam);
        return;
      }

      // The object kinds as 056's ENetzImportObjekte groups them: RegenD, RegenDu, RegenDDu, RegenRSK and RegenUVF
      // are its Regenreihen, Sonderprofil(Neu) its Sonderprofile; the outlets stand only in its Elemente (the whole
      // net), and Wasserspiegellage, Abflusssummenlinie, Kanalstrang and BerechnungSanFlaeche have no kind there.
      var typen = new List<ENetzImportObjekte>();
      // The parameter import requests only rain series and special profiles from the source
      // database.
      typen.Add(ENetzImportObjekte.Regenreihen);
      typen.Add(ENetzImportObjekte.Sonderprofile);

      NetzImport import = new NetzImport((ExtranSystem) extranSystem, IdbmParam, ENetzImport.He8IdbmModellDb, EMergeOption.UpdateAppend,
          typen, false, false, false, null, false) {ConsoleApplication = true};
      import.Import(null);
    }
  }
}
