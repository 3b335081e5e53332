/*
 * Builds a calculation job from a model database and a parameter set, registers it with JobAdmin,
 * and returns null on success or an error text. Create opens the database, collects the extra
 * files the parameter set depends on and resolves them to absolute paths. For remote runs that
 * have extra files, it checks that they exist and copies the database and the files into one new
 * temp directory. It then rewrites the copy's parameter set to point at the copied files and
 * submits the copy. The job type picks either the long-term path or the Extran path, and each path
 * closes the database before calling JobAdmin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Evdania.VerteiltesRechnen.Client.Properties;
using Evdania.VerteiltesRechnen.Control;
using Evdania.VerteiltesRechnen.Core;
using log4net;

namespace Evdania.VerteiltesRechnen.Client
{
    public class CreateNewJob
    {
        #region Private Methods
/// <summary>
/// Copies the file to the targetpath and returns the new filepath.
/// </summary>
    /// <param name="filePath"></param>
  /// <param name="tempFilesTargetPath"></param>
    /// <returns></returns>
        private string CopyTemp(string filePath, string tempFilesTargetPath = null)
        {
            // Without a target, a randomly named subdirectory of the system temp path is created,
            // so each such call gets its own directory. Create uses this for the database copy and
            // then passes that directory in, so the extra files land beside it.
            if (string.IsNullOrEmpty(tempFilesTargetPath))
            {
               tempFilesTargetPath=System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
               System.IO.Directory.CreateDirectory(tempFilesTargetPath);
            }
            var newDbPath = System.IO.Path.Combine(tempFilesTargetPath, System.IO.Path.GetFileName(filePath));
            // File.Copy is called without overwrite, so it throws if a file with the same name is
            // already in the target directory, for example two extra files named regen.dat from
            // different folders; Create's catch turns that into the returned message.
            System.IO.File.Copy(filePath, newDbPath);
            return newDbPath;
        }
        /// <summary>
        /// Returns the formatted missing-file message for the first extra file that does not exist,
        /// or null when all exist. ControlParameter entries are skipped because Create leaves an
        /// absent control file out of the copy instead of failing.
        /// </summary>
        private string CheckMorefiles(List<(string type, string absolutefileName)> moreFiles)
        {
            foreach (var mf in moreFiles.Where(mf => mf.type != "ControlParameter"))
            {
                if (!System.IO.File.Exists(mf.absolutefileName))
                {
                    return string.Format(Resources.dateiFehlt, mf.absolutefileName);
                }
            }

            return null;
        }
        /// <summary>
        /// Reads the long-term events and both result tables for the parameter set, closes the
        /// database and submits a long-term job whose Guid is written to jobId.
        /// </summary>
        private void CreateLangzeitOtterKoeniger(EParameterTyp typ, Modelldatenbank db, string databaseName,
            string parametersatz, List<string> moreFiles, string controlPar, short priority, out Guid jobId)
        {
               var localRows = db.GetLangzeitEreignisse(parametersatz, typ);
            var localResultIdbf = db.GetResultIdbf(parametersatz, typ);
            var localLZResultIdbf = db.GetLzResultIdbf(parametersatz, typ);
            var localOKDauerstufe = 0.0;

            List<Int32> localOKDauerZeit = new List<Int32>();
            // Only OtterKoeniger and ControlOtterKoeniger have a duration level; other long-term types pass 0.0
            // and an empty list.
            if (typ == EParameterTyp.OtterKoeniger || typ == EParameterTyp.ControlOtterKoeniger)
            {
                // The list is handed to GetOKDauerstufe and then passed on to CreateLZJob together
                // with the returned level.
                localOKDauerstufe = db.GetOKDauerstufe(parametersatz, localOKDauerZeit);
            }
            // In the remote case db is the temp copy, which Create deletes right after this method
            // returns.
            db.Close();

            jobId = JobAdmin.Instance.CreateLZJob(databaseName, parametersatz, localResultIdbf, localLZResultIdbf, localRows, moreFiles, controlPar, typ, localOKDauerstufe, localOKDauerZeit, priority, GetVersion());
        }

        private string GetTwFileName(Modelldatenbank db, string parametersatz)
        {
            // Single quotes in the name are doubled so it stays one SQL string literal, e.g. a'b
            // becomes a''b; a null name gives NAME = ''.
            var sqlQuery = "SELECT TROCKENWETTERAUSGABEDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '" + parametersatz?.Replace("'", "''") + "'";
            return db.GetDirectDatabase().ReadSingleValue(sqlQuery).ToString();
        }

        /// <summary>
        /// Submits a non-long-term job, passing the dry-weather output file name alongside the
        /// result table.
        /// </summary>
        private void CreateExtran(EParameterTyp typ, Modelldatenbank db, string databaseName,
            string parametersatz, List<string> moreFiles, string controlPar, short priority, out Guid jobId)
        {
            // The dry-weather output path is made relative for remote runs that work on a temp
            // copy because that file is also shipped as an extra file.
            if (!GlobalSettings.Instance.IsLocalOnly && moreFiles.Any())
            {

                //Extran Tws liegt im Model Verzeichnis. Muss jedoch auch als MoreFile kopiert werde, da es von dort verwendet wird
                (String name, String value) tws = ("TROCKENWETTERAUSGABE", "");
                db.AdjustPathsToRelative(typ, parametersatz, tws);

            }
            var localResultIbdf = db.GetResultIdbf(parametersatz, typ);
            var twFileName = GetTwFileName(db, parametersatz);
            if (!GlobalSettings.Instance.IsLocalOnly && !string.IsNullOrEmpty(twFileName))
            {
                 // Remote jobs get only the bare file name, e.g. C:\Modell\tw.dat becomes tw.dat,
                 // the same form the extra file list uses.
                 twFileName = System.IO.Path.GetFileName(twFileName);

            }

            db.Close();

            jobId = JobAdmin.Instance.CreateJob(databaseName, typ, parametersatz, null, localResultIbdf, moreFiles, controlPar, priority, GetVersion(), twFileName);
        }

        private String GetVersion()
        {
            var version = Assembly.GetExecutingAssembly().GetName().Version;
            return version.Major + "." + version.Minor;
        }

        /// <summary>
        /// Each relative name is resolved by JobAdmin.CreateFilename against the database path; the
        /// type tag is kept so later steps can still recognise ControlParameter entries.
        /// </summary>
        private List<(String type, String absolutefileName)> MakeAbsolute(String databaseName, List<(String type, String relativefileName)> moreFiles)
        {
            var result = new List<(String type, String absolutefileName)>();
            foreach (var mf in moreFiles)
            {
                var absoluteFilename = JobAdmin.Instance.CreateFilename(mf.relativefileName, databaseName);
                result.Add((mf.type, absoluteFilename));
            }
            return result;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns null on success, otherwise a missing-file message or an exception message; jobId
        /// stays Guid.Empty unless one of the submission paths assigns it.
        /// </summary>
        public String Create(EParameterTyp typ, Modelldatenbank db, string databaseName, string parametersatz,
            string controlPar, short priority, out Guid jobId)
        {
            String tempDir = null;
            jobId = Guid.Empty;
            try
            {
                jobId = Guid.Empty;
                // modelDir is the folder of the database and is used to locate the variant files.
                var modelDir = System.IO.Path.GetDirectoryName(databaseName);
                db.Open();
                List<(String type, String absolutefileName)> moreFiles = GetMoreFiles(typ, db, modelDir, parametersatz, controlPar);
                moreFiles = MakeAbsolute(databaseName, moreFiles);
                // Local-only runs, or jobs with no extra files, submit the original database in
                // place and skip all copying.
                if (!GlobalSettings.Instance.IsLocalOnly && moreFiles.Any())
                {
                    // The original database is closed here, and db is then replaced by the copy,
                    // so every later step works on the copy only.
                    db.Close();
                    string fehlt = CheckMorefiles(moreFiles);
                    if (!string.IsNullOrEmpty(fehlt))
                    {
                        return fehlt;
                    }
                    var targetDb = CopyTemp(databaseName);
                    //Parametersätze auf die Kopierten Tempdateien
                    db = new Modelldatenbank(targetDb);
                    db.Open();
                    // tempDir is the random directory CopyTemp just created for the database; the
                    // extra files are copied into the same directory.
                    tempDir = System.IO.Path.GetDirectoryName(targetDb);
                    foreach (var tupel in moreFiles)
                    {
                        //Nur wenn die CLP-Datei auch existiert eintragen (könnte jetzt auch während einer Berechnung gelöscht werden)
                        //Sonst Fehler weil der Datensatz fehlt.
                        if (tupel.type == "ControlParameter" && !System.IO.File.Exists(tupel.absolutefileName))
                        {
                            continue;
                        }

                        CopyTemp(tupel.absolutefileName, tempDir);
                        // The parameter set in the copy is rewritten for this file, so the copied
                        // database refers to the files placed beside it.
                        db.AdjustPathsToRelative(typ, parametersatz, tupel);
                    }
                    // From here on, the job is registered with the copy's path rather than the
                    // original.
                    databaseName = targetDb;
                   }

                switch (typ)
                {
                    case EParameterTyp.OtterKoeniger:
                    case EParameterTyp.ControlLangzeit:
                    case EParameterTyp.ControlOtterKoeniger:
                    case EParameterTyp.Langzeit:
                        {
                            // Both branches pass only bare file names, e.g. D:\Modell\regen.dat
                            // becomes regen.dat.
                            CreateLangzeitOtterKoeniger(typ, db, databaseName, parametersatz,
                            moreFiles.Select(tupel => System.IO.Path.GetFileName(tupel.absolutefileName)).ToList(), controlPar, priority, out jobId);
                        }
                        break;

                    default:
                        {
                            CreateExtran(typ, db, databaseName, parametersatz,
                            moreFiles.Select(tupel => System.IO.Path.GetFileName(tupel.absolutefileName)).ToList(),
                            controlPar, priority, out jobId);
                         }
                        break;
                }

                // tempDir is set only when the copy was made, so local-only runs never delete
                // anything.
                if (!string.IsNullOrEmpty(tempDir))
                {
                    //kopiertes Temp löschen
                    CleanupTemp(tempDir);
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a failed copy or a failed submission, is logged and its
                // message is returned instead of being thrown.
                log.Error(ex);
                
                return ex.Message;
            }
            return null;
        }

        /// <summary>
        /// Long-term types take their files from GetLangzeitMoreFiles and the other types from
        /// GetMoreFiles. The control variants also add the files named in controlPar, and every
        /// type then appends the variant files found relative to modelDir.
        /// </summary>
        private List<(String type, String fileName)> GetMoreFiles(EParameterTyp typ, Modelldatenbank db, string modelDir, string parametersatz, string controlPar)
        {
            var moreFiles = new List<(String type, String fileName)>();
            switch (typ)
            {
                case EParameterTyp.OtterKoeniger:
                case EParameterTyp.ControlLangzeit:
                case EParameterTyp.ControlOtterKoeniger:
                case EParameterTyp.Langzeit:
                    {
                        moreFiles = db.GetLangzeitMoreFiles(parametersatz, typ);
                        if (typ == EParameterTyp.ControlLangzeit || typ == EParameterTyp.ControlOtterKoeniger)
                        {
                            // ControlLangzeit and ControlOtterKoeniger also need the files named in the
                            // control parameters.
                            moreFiles.AddRange(ControlParameter.GetMoreFiles(controlPar));

                        }


                    }

                    break;
                default:
                    {
                        moreFiles = db.GetMoreFiles(parametersatz);
                        if (typ == EParameterTyp.ControlExtran)
                        {
                            //Nehme CLP auf in Moredateien
                            moreFiles.AddRange(ControlParameter.GetMoreFiles(controlPar));
                        }
                    }
                    break;
            }
            moreFiles.AddRange(db.GetVarianteFiles(parametersatz, typ, modelDir));

            return moreFiles;
        }

        /// <summary>
        /// Deletes each file in the directory before removing the directory itself. Failures are
        /// only logged, so Create still returns null for a job that was already submitted.
        /// </summary>
        private void CleanupTemp(string tempDir)
        {
            try
            {
                foreach (var file in System.IO.Directory.EnumerateFiles(tempDir))
                {
                    System.IO.File.Delete(file);
                }

                System.IO.Directory.Delete(tempDir);
            }
            catch (Exception ex)
            {
                log.Error(ex);
            }
        }

        #endregion
        #region fields
        private static readonly ILog log = LogManager.GetLogger("VRClient");
        #endregion
    }
}
