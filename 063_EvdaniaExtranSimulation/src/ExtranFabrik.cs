using System.IO;
using System.Reflection;


namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Liefert eine Objekt der Klasse ExtranSimulation, welches IExtranSimulation zur Verfügung stellt
    /// Objekt wird per Config-File konfiguriert
    /// </summary>
    public class ExtranFabrik
    {
        /// <summary>
        /// Single shared instance. It is created lazily by GetFactory and never replaced
        /// afterwards.
        /// </summary>
        private static ExtranFabrik theFactory;
        /// <summary>
        /// One lock guards both creating the factory and loading the assembly, so concurrent
        /// callers never load the file twice.
        /// </summary>
        private static object theLock = new object();


        /// <summary>
        /// die dll, in der sich die Simulationsklasse befindet
        /// </summary>
        private Assembly dll;
        private string dllName;

        /// <summary>
        /// der Name der Simulationsklasse
        /// </summary>
        private string klassenName;


        /// <summary>
        /// "privater" Konstruktor
        /// Voreinstellungen werden aus dem Configfile geholt
        /// </summary>
        private ExtranFabrik()
        {
            // The settings defaults are ExtranSimulation.dll and
            // Evdania.Extran.Simulation.ExtranSimulation, unless the config file overrides them.
            dllName = Properties.Settings.Default.ExtranSimulationDll;
            klassenName = Properties.Settings.Default.ExtranSimulationKlasse;
        }


        /// <summary>
        /// gibt die Fabrik-Instanz zurück (singleton)
        /// </summary>
        public static ExtranFabrik GetFactory()
        {
            lock (theLock)
            {
                // The check runs inside the lock, so two threads cannot each create a factory.
                if (theFactory == null)
                {
                    theFactory = new ExtranFabrik();
                }
            }
            return theFactory;
        }


        /// <summary>
        /// liefert ein einsatzbereites Simulationsobjekt
        /// </summary>
        public IExtranSimulation Simulation
        {
            get
            {
                IExtranSimulation simul;

                lock (theLock)
                {
                    // The assembly is loaded on first access only. Setting Dll after that has no
                    // effect on later calls.
                    if (dll == null)
                    {
                        //alle Dll's müssen sich im selben Verzeichnis wie ExtranInterface befinden
                        string pfad =
                            new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName;
                        // The file is looked up next to this assembly, not in the current working
                        // directory.
                        dll = Assembly.LoadFrom(Path.Combine(pfad, dllName));
                    }

                    //von der Instanz den Simulationsdienst liefern
                    simul = dll.CreateInstance(klassenName) as IExtranSimulation;
                } //lock
                // A new instance is created on every call. The result is null when the class is
                // missing or does not implement IExtranSimulation, because of the as cast.
                return simul;
            }
        }


        /// <summary>
        /// der Name der Dll, die die zu instantiierende Klasse enthält
        /// </summary>
        public string Dll
        {
            get { return dllName; }
            set
            {
                dllName = value;
            }
        }


        /// <summary>
        /// der Name der zu instantiierende Klasse
        /// </summary>
        public string Klasse
        {
            get { return klassenName; }
            set
            {
                // The class name is read on every Simulation access, so a change applies to the
                // next call.
                klassenName = value;
            }
        }
    }
}
