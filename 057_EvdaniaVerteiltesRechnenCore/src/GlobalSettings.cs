/*
 * Holds the process-wide settings singleton: on first access it loads the XML settings file from
 * the common application-data folder, falling back to defaults when loading fails, and exposes the
 * worker or distributor section depending on IsDistributor. Other classes take stage and job
 * directories, tool paths and the local-only mode from it. It also checks for and starts the
 * calculation service process and builds service endpoint addresses.
 */
using System;
using log4net;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Evdania.VerteiltesRechnen.Core
{
    public class GlobalSettings
    {
        private static readonly ILog log = LogManager.GetLogger("VerteiltesRechnen");

        private static GlobalSettings _instance = null;

        private VREinstellungen einstellungen;
        /// <summary>
        /// Set only after a successful load; StageDirectory reads it to decide whether to
        /// substitute a temp folder.
        /// </summary>
        private bool hasConfigFile;
        /// <summary>
        /// Null until HasLocalService is first read, then caches that result for the life of the
        /// singleton.
        /// </summary>
        private bool? hasLocalService;
        private bool isLocalOnly;

        private static bool calcProcRunning = false;

        /// <summary>
        /// IsDistributor starts false and changes only through its setter, so until a caller sets
        /// it StageDirectory uses the worker section and AdminListe neither reads nor saves.
        /// </summary>
        private GlobalSettings() 
        {
            IsDistributor = false;
            IsLocalOnly = false;
        }

        public static string ConfigFilename
        {
            get
            {
                return System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) +
                    @"\evdania\VR-Einstellungen.config.xml";
            }
        }

        /// <summary>
        /// Any exception, such as a missing or unreadable file, is logged and replaced by a default
        /// settings object, leaving hasConfigFile false.
        /// </summary>
        public void Load()
        {
            try
            {
                log.Debug("Loading configuration " + ConfigFilename);
                einstellungen = VREinstellungen.LoadFromFile(ConfigFilename);
                hasConfigFile = true;
            }
            catch (Exception e)
            {
                log.Error(e);
                einstellungen = new VREinstellungen();
            }
        }

        public void Save()
        {
            einstellungen.SaveToFile(ConfigFilename);
        }

        /// <summary>
        /// The first access constructs and loads the settings, so the file is read once per
        /// process.
        /// </summary>
        public static GlobalSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GlobalSettings();
                    _instance.Load();
                }
                return _instance;
            }
        }

        public bool IsDistributor
        {
            get; set;
        }

        public string StageDirectory
        {
            get
            {
                if (IsDistributor)
                {
                    return Distributor.StageDirectory;
                }
                else
                {
                    // Without a loaded file the worker stage directory is overwritten with
                    // EvdaniaStage under the temp path on every read.
                    if (!HasConfigFile)
                    {
                        Worker.StageDirectory = Path.Combine(Path.GetTempPath(), "EvdaniaStage");
                    }
                    return Worker.StageDirectory;
                }
            }
        }

        public VREinstellungenWorker Worker
        {
            get
            {
                return einstellungen.Worker;
            }
        }

        /// <summary>
        /// Falls back to the directory of this assembly when the worker setting is null or empty;
        /// GetHE7PathDistri does the same with the distributor setting.
        /// </summary>
        public string GetHE7Path()
        {
            string he7path = Worker.HE7Path;
            if (string.IsNullOrEmpty(he7path))
            {
                // Falls kein Pfad gefunden wurde, nehme die paralleln Bibliotheken
                he7path = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
            }
            return he7path;
        }

        public string GetHEPath2()
        {
            return Worker.HEPath2;
        }

        public string GetHE7PathDistri()
        {
            string he7path = Distributor.HE7Path;
            if (string.IsNullOrEmpty(he7path))
            {
                // Falls kein Pfad gefunden wurde, nehme die paralleln Bibliotheken
                he7path = new FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).DirectoryName;
            }
            return he7path;
        }

        public string GetHEPath2Distri()
        {
            return Distributor.HEPath2;
        }

        public VREinstellungenDistributor Distributor
        {
            get
            {
                return einstellungen.Distributor;
            }
        }


        public string GetJobDirectory(Guid jobId)
        {
            return GetJobDirectory(Instance.StageDirectory, jobId);
        }

        /// <summary>
        /// Creates the directory if it is missing; for example stage C:\stage and a job id give
        /// C:\stage\ followed by the id in its hyphenated form.
        /// </summary>
        public string GetJobDirectory(string stageDir, Guid jobId)
        {
            var jobDir = stageDir + @"\" + jobId.ToString();
            if (!Directory.Exists(jobDir))
            {
                Directory.CreateDirectory(jobDir);
            }
            return jobDir;
        }

        /// <summary>
        /// In local-only mode the path is returned unchanged; otherwise only its file name is kept,
        /// so D:\data\m.idbf becomes m.idbf inside the job directory.
        /// </summary>
        public string CreateLocalFilename(Guid jobId, string filename)
        {
            if (IsLocalOnly)
                return filename;

            return GetJobDirectory(jobId) + @"\" + Path.GetFileName(filename);
        }

        public bool HasLocalService
        {
            get
            {
                if (!hasLocalService.HasValue)
                {
                    var ws = new WorkerService();
                    if (ws.IsRunning())
                    {
                        hasLocalService = true;
                    }
                    else
                    {
                        hasLocalService = false;
                    }
                }

                return hasLocalService.Value;
            }
        }

        /// <summary>
        /// The getter latches to true once no distributor or no distributor name is configured;
        /// only the setter can reset it.
        /// </summary>
        public bool IsLocalOnly
        {
            get
            {
                if (!isLocalOnly)
                {
                    if (Distributor == null || String.IsNullOrEmpty(Distributor.Name))
                    {
                        isLocalOnly = true;
                    }
                }

                return isLocalOnly;
            }
            set
            {
                isLocalOnly = value;
            }
        }

        public bool HasConfigFile
        {
            get
            {
                return hasConfigFile;
            }
        }


        /// <summary>
        /// Returns true when a process whose name starts with "Evdania.VR.CalculationService" is
        /// already running, and false after launching one, so false means the service was just
        /// started. Throws with this assembly's major and minor version when an installation search
        /// was requested but no startable installation is found.
        /// </summary>
        public static bool StartCalculationProcess(bool searchExtranInstallation)
        {
            if (calcProcRunning)
            {
                return true;
            }

            // CalcService Prozess muss zum Rechnen gestartet werden
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            bool serviceIsRunning = false;
            foreach (var process in processes)
            {
                if (process.ProcessName.StartsWith("Evdania.VR.CalculationService"))
                {
                    serviceIsRunning = true;
                    break;
                }
            }
            // Wenn noch nicht gestartet, starte das CalcService
            if (!serviceIsRunning)
            {
                var starter = new CalculationServiceStarter(searchExtranInstallation);

                if (searchExtranInstallation && !starter.CheckStartable())
                {
                    var ver = typeof(GlobalSettings).Assembly.GetName().Version;
                    throw new Exception(string.Format(Properties.Resources.heNichtInstalliert, ver.Major, ver.Minor));
                }

                // Starte Prozess
                starter.Start();
                return false;
            }
            return true;
        }

        /// <summary>
        /// The endpoint carries a fixed SPN identity that the client expects the service to
        /// present.
        /// </summary>
        public static EndpointAddress CreateEndpoint(string uri)
        {
            const string ENDPOINT_IDENTITY_VALUE = "EvdaniaVRService";

            return new EndpointAddress(new Uri(uri),
                new SpnEndpointIdentity(ENDPOINT_IDENTITY_VALUE));
        }
    }
}
