/*
 * Opens, initialises and closes the editor's model database. Requests to show an object, table,
 * assistant or helper window go to a WPF dialog or a WinForms form. GetInstance builds the single
 * instance; its constructor computes the per-user and machine-wide settings folders and loads the
 * editor settings before anything reads them. OpenDatabase creates the system object, creates or
 * loads the file, recomputes derived values and checks licences. InitializeExtranSystem then gives
 * that system the dialog, table and help callbacks of this class, so data-layer code opens windows
 * through GetObjektDialog, ShowObjectDialog and ShowObjectTable. Dialogs come from a type-name map
 * for WPF, or from a form class name built from the data type name and resolved by reflection;
 * IsAcad and IsFogPro switch several of these paths and the coloring mode.
 */
using DotSpatial.Data;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gips.Core.Interface;
using Evdania.Gis.Editor.Zuordnungslinien;
using Evdania.Gis.Interfaces;
using Gips.Interface;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf;
using evdania.Gui.Wpf.ViewModels;
using evdania.Gui.Wpf.ViewModels.Assistenten;
using evdania.Gui.Wpf.Windows;
using Evdania.HE_Editor.Core.Assistenten;
using Evdania.HE_Editor.Core.FlaechenAutomZuordnen;
using Evdania.HE_Editor.Core.FlaechenAutomZuordnen.View;
using Evdania.HE_Editor.Core.IsyLtg;
using Evdania.HE_Editor.Core.Properties;
using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using Evdania.IO;
using Evdania.ProgramManagement;
using PelraRo;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using NetTopologySuite.Geometries;
using System.Windows.Forms.Integration;
using C1.Win.Calendar;
using evdania.Gui.Wpf.ViewModels.Objects;
using Evdania.HE_Editor.Core.Zuordnungslinien;
using IConfigurable = Evdania.Gui.Forms.IConfigurable;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;

namespace Evdania.HE_Editor.Core
{
    public class EditorManager : IEditorManager, IEditorManagerWpf
    {
        #region Events and delegates
        
        // Ereignis, welches bei Abschluss des Befehls zur Generierung der Styleklassen gefeuert werden soll
        public event StyleCommandEndedEventHandler styleCommandEnded = null;
        public delegate void StyleCommandEndedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Invokes every subscriber of the style-command event with the given sender and arguments;
        /// when nobody has subscribed the call does nothing.
        /// </summary>
        public void RaiseStyleCommandEndedEvent(object obj, EventArgs args)
        {
            if (styleCommandEnded != null)
            {
                styleCommandEnded(obj, args);
            }
        }
        
        
        // Event, welches bei einer Änderung (laden, schließen, etc) des Projekts gefeuert werden soll.
        public event ProjectStatusChangedEventHandler projectStatusChanged = null;
        public delegate void ProjectStatusChangedEventHandler();
        /// <summary>
        /// Raised by OpenDatabase after a successful open and by CloseDatabase after ExtranSystem
        /// has been set to null, so a handler can tell the two cases apart by reading ExtranSystem.
        /// </summary>
        public void RaiseProjectStatusChangedEventHandler()
        {
            if (projectStatusChanged != null)
            {
                projectStatusChanged();
            }
        }
        #endregion

        #region Felder

        /// <summary>
        /// Read once from the assembly that holds this class. Its first two parts name the
        /// versioned settings folders built in the constructor, and it is handed to the shared
        /// helper and configuration classes.
        /// </summary>
        public static Version ProductVersion = System.Reflection.Assembly.GetAssembly(typeof(EditorManager)).GetName().Version;
        /// <summary>
        /// Read from the running application's assembly attributes; together with ProductName it
        /// becomes a folder level under both application data roots and is copied into the shared
        /// helper classes.
        /// </summary>
        public static string CompanyName = System.Windows.Forms.Application.CompanyName;
        public static string ProductName = System.Windows.Forms.Application.ProductName;
        /// <summary>
        /// Per-user settings folder of the form LocalApplicationData\Company\Product\major.minor,
        /// without a trailing separator; LoadEinstellungen reads and writes
        /// EditorEinstellungen.config.xml here.
        /// </summary>
        public string LocalAppDataPath;
        /// <summary>
        /// Machine-wide counterpart of LocalAppDataPath; when ResetEinstellungen finds a settings
        /// file here it moves it into the per-user folder.
        /// </summary>
        public string CommonAppDataPath;
        /// <summary>
        /// Folder of the assembly that called the constructor, kept with a trailing separator and
        /// copied into the helper and configuration classes.
        /// </summary>
        public string StartupPath;
        public static SearchDelegateImpl SearchDelegates = new SearchDelegateImpl();
        /// <summary>
        /// Set from outside. Most uses in this class check it for null first, so the manager also
        /// runs without a main window; the Cursor property has no such check.
        /// </summary>
        public static IFrmEditorMain MainWindow = null;
        public static string UPDATEURL = null;

        /// <summary>
        /// The single instance, created lazily under lockObject by GetInstance and returned by
        /// Manager.
        /// </summary>
        private static EditorManager manager = null;
        private static readonly object lockObject = new object();
        /// <summary>
        /// Maps a simple type name (Type.Name, without namespace) to a call of
        /// ShowWpfDialog&lt;T&gt; for that type. HasWpfDialog and ShowWpfDialog(string) read it,
        /// and a name missing here falls back to a WinForms form resolved by name.
        /// </summary>
        private readonly Dictionary<string, Func<BusinessEntity, ObjectDialog>> _wpfDialogActions;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Private, so instances come only from GetInstance. Order matters: the paths must exist
        /// before LoadEinstellungen reads the settings file from LocalAppDataPath, and the settings
        /// must be loaded before the version check below overwrites parts of them.
        /// </summary>
        private EditorManager()
        {
            // Keys must equal the runtime type's Name exactly. ShowObjectDialog(BusinessEntity)
            // looks up obj.GetType().Name, so a subclass of a listed type is not found here and
            // takes the WinForms path.
            _wpfDialogActions = new Dictionary<string, Func<BusinessEntity, ObjectDialog>>()
            {
                { "PauschalflaecheDO", (entity) => ShowWpfDialog<PauschalflaecheDO>(entity) },
                { "FremdwasserParameterDO", (entity) => ShowWpfDialog<FremdwasserParameterDO>(entity) },
                { "SchachtDO", (entity) => ShowWpfDialog<SchachtDO>(entity) },
                { "FlaecheDO", (entity) => ShowWpfDialog<FlaecheDO>(entity) },
                { "GipsEinzugsflaecheDO", (entity) => ShowWpfDialog<GipsEinzugsflaecheDO>(entity) },
                { "RegenschreiberDO", (entity) => ShowWpfDialog<RegenschreiberDO>(entity) },
                { "AbflussParameterDO", (entity) => ShowWpfDialog<AbflussParameterDO>(entity) },
                { "GipsLayerDO", (entity) => ShowWpfDialog<GipsLayerDO>(entity) },
                { "GipsMassstabDO", (entity) => ShowWpfDialog<GipsMassstabDO>(entity) },
                { "SpeicherschachtDO", (entity) => ShowWpfDialog<SpeicherschachtDO>(entity) },
                { "BodenklasseDO", (entity) => ShowWpfDialog<BodenklasseDO>(entity) },
                { "KostraDO", (entity) => ShowWpfDialog<KostraDO>(entity) },
                { "GruppeDO", (entity) => ShowWpfDialog<GruppeDO>(entity) },
                { "VersickerungselementDO", (entity) => ShowWpfDialog<VersickerungselementDO>(entity) },
                { "AuslassDO", (entity) => ShowWpfDialog<AuslassDO>(entity) },
                { "RohrDO", (entity) => ShowWpfDialog<RohrDO>(entity) },
                { "NotizDO", (entity) => ShowWpfDialog<NotizDO>(entity) },
                { "EinzeleinleiterDO", (entity) => ShowWpfDialog<EinzeleinleiterDO>(entity) },
                { "QReglerDO", (entity) => ShowWpfDialog<QReglerDO>(entity) },
                { "HReglerDO", (entity) => ShowWpfDialog<HReglerDO>(entity) },
                { "WehrDO", (entity) => ShowWpfDialog<WehrDO>(entity) },
                { "MetagruppeDO", (entity) => ShowWpfDialog<MetagruppeDO>(entity) },
                { "MetagruppeVarianteDO", (entity) => ShowWpfDialog<MetagruppeVarianteDO>(entity) },
                { "GrundSeitenauslassDO", (entity) => ShowWpfDialog<GrundSeitenauslassDO>(entity) },
                { "SchieberDO", (entity) => ShowWpfDialog<SchieberDO>(entity) },
                { "DrosselDO", (entity) => ShowWpfDialog<DrosselDO>(entity) },
                { "PumpeDO", (entity) => ShowWpfDialog<PumpeDO>(entity) },
                { "RisikoklasseDO", (entity) => ShowWpfDialog<RisikoklasseDO>(entity) },
                { "VerdunstungDO", (entity) => ShowWpfDialog<VerdunstungDO>(entity) },
                { "RegelDO", (entity) => ShowWpfDialog<RegelDO>(entity) },
                { "BauwerkDO", (entity) => ShowWpfDialog<BauwerkDO>(entity) },
                { "Modellgrenze2DDO", (entity) => ShowWpfDialog<Modellgrenze2DDO>(entity) },
                { "BruchkanteDO", (entity) => ShowWpfDialog<BruchkanteDO>(entity) },
                { "DetailgebietDO", (entity) => ShowWpfDialog<DetailgebietDO>(entity) },
                { "Abflusshindernis2DDO", (entity) => ShowWpfDialog<Abflusshindernis2DDO>(entity) },
                { "RandbedingungDO", (entity) => ShowWpfDialog<RandbedingungDO>(entity) },
                { "KontrollquerschnittDO", (entity) => ShowWpfDialog<KontrollquerschnittDO>(entity) },
                { "StrassenablaufDO", (entity) => ShowWpfDialog<StrassenablaufDO>(entity) },
                { "GelaendeaenderungDO", (entity) => ShowWpfDialog<GelaendeaenderungDO>(entity) },
                { "GipsPointConfigurationDO", (entity) => ShowWpfDialog<GipsPointConfigurationDO>(entity) },
                { "GipsLineConfigurationDO", (entity) => ShowWpfDialog<GipsLineConfigurationDO>(entity) },
                { "GipsAreaConfigurationDO", (entity) => ShowWpfDialog<GipsAreaConfigurationDO>(entity) },
                { "GipsArrowConfigurationDO", (entity) => ShowWpfDialog<GipsArrowConfigurationDO>(entity) },
                { "StoffgroesseDO", (entity) => ShowWpfDialog<StoffgroesseDO>(entity) },
                { "StrasseDO", (entity) => ShowWpfDialog<StrasseDO>(entity) },
                { "RegenwasserbehandlungDO", (entity) => ShowWpfDialog<RegenwasserbehandlungDO>(entity) },
                { "FlurstueckDO", (entity) => ShowWpfDialog<FlurstueckDO>(entity) },
                { "MessdatenDO", (entity) => ShowWpfDialog<MessdatenDO>(entity) },
                { "GipsLaengsschnittDO", (entity) => ShowWpfDialog<GipsLaengsschnittDO>(entity) },
                { "GelaendemodellRasterDO", (entity) => ShowWpfDialog<GelaendemodellRasterDO>(entity) },
                { "IsyAnschlusspunktDO", (entity) => ShowWpfDialog<IsyAnschlusspunktDO>(entity) },
                { "IsyBauwerkDO", (entity) => ShowWpfDialog<IsyBauwerkDO>(entity) },
                { "IsyLeitungDO", (entity) => ShowWpfDialog<IsyLeitungDO>(entity) }
            };
            // Same value UpdateExecutingProgram chooses while IsAcad and IsFogPro are both false,
            // which is their state right after construction.
            Evdania.Coloring.FrmColoring._ExecutingProgram = EExecutingProgram.HEEditor;
            // The GIPS configuration and scale view models (080) take the editor manager from here.
            StaticEditorManagerHolder.EditorManager = this;


            LocalAppDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + CompanyName + "\\" + ProductName + "\\" + ProductVersion.ToString(2);
            CommonAppDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + CompanyName + "\\" + ProductName + "\\" + ProductVersion.ToString(2);
            // Full path of the calling assembly's file; the next step cuts it down to its folder.
            StartupPath = Assembly.GetCallingAssembly().Location;
            // Cuts the file name off and keeps the trailing separator. "...\Bin\X.dll" becomes
            // "...\Bin\".
            StartupPath = StartupPath.Substring(0, StartupPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

            // These static copies are read by shared helper and configuration classes, so they are
            // filled before the settings are loaded below.
            Evdania.Basestructures.HelperClassBase.StartupPath = this.StartupPath;
            Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath = this.StartupPath;

            Evdania.Gui.Controls.HelperClassGeneral.ProductVersion = EditorManager.ProductVersion;
            Evdania.Gui.Controls.HelperClassGeneral.CompanyName = EditorManager.CompanyName;
            Evdania.Gui.Controls.HelperClassGeneral.ProductName = EditorManager.ProductName;
            Evdania.Business.Framework.ConfigurationLoadInfo.ProductVersion = EditorManager.ProductVersion;
            Evdania.Business.Framework.ConfigurationLoadInfo.CompanyName = EditorManager.CompanyName;

            // After this call einstellungen has been assigned: read from the per-user file, read
            // again after the file was recreated, or as new defaults.
            LoadEinstellungen();

            // LastUsedVersion still holds the previous run's version at this point, because it is
            // overwritten only after the comparison.
            var lastVersion = Properties.Settings.Default.LastUsedVersion;
            var currentVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // On the first start of a newer version, the main window and table window layout are
            // taken from the settings file in the application's startup folder. Every other loaded
            // setting stays as read from the per-user file.
            if (Evdania.Gui.Controls.HelperClassGeneral.GetIsLastUsedProgramVersionOlder(lastVersion, currentVersion))
            {
                EditorEinstellungen persistedSettings = null;
                Exception exception = null;
                EditorEinstellungen.LoadFromFile(System.Windows.Forms.Application.StartupPath + "\\EditorEinstellungen.config.xml", out persistedSettings, out exception);

                // A missing or unreadable file leaves persistedSettings null and the loaded
                // settings unchanged; the out exception is not used.
                if (persistedSettings != null)
                {
                    this.einstellungen.FrmMain = persistedSettings.FrmMain;
                    this.einstellungen.Tabellenfenster = persistedSettings.Tabellenfenster;
                }
            }

            // Written and saved on every start, so the comparison above is true only once after an
            // upgrade.
            Properties.Settings.Default.LastUsedVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Properties.Settings.Default.Save();

            LoadDefaultIcon();
        }

        /// <summary>
        /// Loads the pack-resource icon as a WPF image that WPF windows opened here use through
        /// IconImageSource; the property is set only when a resource stream is returned.
        /// </summary>
        void LoadDefaultIcon()
        {
            StreamResourceInfo iconStream = System.Windows.Application.GetResourceStream(new Uri("/HE-Editor.Core;component/Icons/hystemextran.ico", UriKind.Relative));
            if (iconStream != null)
            {
                IconImageSource = BitmapFrame.Create(iconStream.Stream);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Extra context object per data type, passed to ObjectDialogViewModel&lt;T&gt; in
        /// ShowWpfDialog&lt;T&gt;; InitializeViewModelContexts rebuilds it each time a database is
        /// initialised.
        /// </summary>
        private Dictionary<Type, object> _viewModelContexts = new Dictionary<Type, object>
         {
         };

        /// <summary>
        /// Same as GetInstance(), so the first read builds the instance.
        /// </summary>
        public static EditorManager Manager
        {
            get
            {
                return GetInstance();
            }
        }

        public TreeView EditorTreeView { get; set; }

        public IFogProExportProvider FogProExportProvider { get; set; } = null;

        private Evdania.Gui.Controls.Katalogdefinition katalog;
        /// <summary>
        /// Loaded lazily from XmlHelper on first read, together with the Isy reference list
        /// manager. If loading throws, the error is logged, null is returned and the next read
        /// tries again. GetTooltip and ShowChildObjectDialog read the field katalog directly, so
        /// they see whatever this property has loaded so far.
        /// </summary>
        public Evdania.Gui.Controls.Katalogdefinition Katalog
        {
            get
            {
                if (katalog == null)
                {
                    try
                    {
                        katalog = XmlHelper.Katalog;
                        IsyReferenzlistenManager.GetInstance();
                    }
                    catch (Exception ex)
                    {
                        Evdania.IO.Logger.Log.Message(ex);
                    }
                }
                return katalog;
            }
        }



        private Evdania.Gui.Forms.EditorEinstellungen einstellungen;
        public Evdania.Gui.Forms.EditorEinstellungen Einstellungen
        {
            get
            {
                return einstellungen;
            }
        }

        /// <summary>
        /// Builds product-dependent settings from the config files under the per-user and common
        /// data folders of the singleton, with the default net view settings structure as input.
        /// </summary>
        public Evdania.Gui.Controls.ProduktabhaengigeEinstellung CreateEinstellung()
        {
            return Evdania.Gui.Controls.ProduktabhaengigeEinstellung.CreateFromConfig(Manager.LocalAppDataPath, Manager.CommonAppDataPath,
                "HE-Editor", Evdania.Gui.Forms.EditorEinstellungen.PathConfigfiles, HelperClass.GetDefaultNetzansichtSettingsStructur());
        }

        /// <summary>
        /// Wraps the application's own user settings store in the fixed product settings type.
        /// </summary>
        public Evdania.Gui.Controls.FesteProduktabhaengeEinstellung CreateFesteEinstellung()
        {
            return new Evdania.Gui.Controls.FesteProduktabhaengeEinstellung(Properties.Settings.Default);
        }

        /// <summary>
        /// Current model system, or null while no database is open. OpenDatabase sets it;
        /// CloseDatabase and a failed open clear it. Many dialog methods return early or return
        /// null when it is null.
        /// </summary>
        public EvdaniaSystem ExtranSystem 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Handler for entities added after opening, subscribed at the end of OpenDatabase. It
        /// writes the user name from the settings into new calculation parameter sets and new
        /// notes.
        /// </summary>
        private void ExtranSystemOnAddingEntity(int id)
        {
            if (ExtranSystem == null)
            {
                return;
            }

            // Entities created while the database is being read are stored data and keep their
            // stored values.
            if (ExtranSystem.FillingFromDatabase)
            {
                return;
            }

            var droppedEntity = ExtranSystem.GetById(id);

            if (droppedEntity is RechenlaufParametersatzDO rechenlaufParameterSatz)
            {
                rechenlaufParameterSatz.Anwendername = EditorManager.Manager.Einstellungen.Anwendername;

                return;
            }

            // A note gets the user name only when it is already attached to a system.
            if (droppedEntity is NotizDO notiz)
            {
                if (notiz.EvdaniaSystem != null)
                {
                    notiz.BearbeiterKommentar1 = EditorManager.Manager.Einstellungen.Anwendername;
                }
            }
        }


        /// <summary>
        /// Window list that hosts modeless dialogs; when it is null most dialog methods show their
        /// forms modally instead. ShowSchachtschnittDialog, ShowChildObjectDialog, ShowAssistent,
        /// ShowWpfAssistent and DictionarySelectedGroupPartsTabellen require it to be set.
        /// </summary>
        Fensterliste fensterliste;
        public Fensterliste fensterListe
        {
            get { return fensterliste; }
            set { fensterliste = value; }
        }

        Icon _icon;
        /// <summary>
        /// Applied to modal forms by ShowModalDialog and to the characteristic curve forms; setting
        /// it also passes the icon to the window list when one exists.
        /// </summary>
        public Icon Icon
        {
            get { return _icon; }
            set
            {
                _icon = value;
                if (this.fensterListe != null)
                {
                    this.fensterListe.Icon = value;
                }
            }
        }

        /// <summary>
        /// Filled by InitializeExtranSystem from the project settings file that the database
        /// references, if that file exists.
        /// </summary>
        Evdania.Gui.Controls.Projekteinstellung projEinstellgLaengsschnitt;
        public Evdania.Gui.Controls.Projekteinstellung ProjektEinstellgLaengsschnitt
        {
            get { return projEinstellgLaengsschnitt; }
            set { projEinstellgLaengsschnitt = value; }
        }

        /// <summary>
        /// Path of that file as stored in the database, possibly relative to the database folder.
        /// </summary>
        string relPathLaengsschnittdatei;
        public string RelPathLaengsschnittdatei
        {
            get { return relPathLaengsschnittdatei; }
            set { relPathLaengsschnittdatei = value; }
        }

        public Dictionary<string, List<string>> GetDictionarySelectedGroupPartsTabellen()
        {
            return DictionarySelectedGroupPartsTabellen;
        }

        /// <summary>
        /// Read through the window list, which must be set.
        /// </summary>
        public Dictionary<string, List<string>> DictionarySelectedGroupPartsTabellen
        {
            get { return fensterliste.DictionarySelectedGroupPartsTabellen; }
        }

        /// <summary>
        /// The main window seen as net view owner; null when there is no main window or it does not
        /// implement the interface.
        /// </summary>
        public INetzansichtOwner NetzansichtOwner
        {
            get { return MainWindow as INetzansichtOwner; }
        }

        /// <summary>
        /// Builds an assignment-line generator for the given system and layer; the Bauwerk variant
        /// below builds the structure connection generator from the same inputs.
        /// </summary>
        public IZuordnungslinienGenerator CreateZuordnungslinienGenerator(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
        {
            return new ZuordnungslinienGenerator(extranSystem, layer);
        }

        public IZuordnungslinienGenerator CreateZuordnungslinienGeneratorBauwerk(ExtranSystem extranSystem, IZuordnungslinieLayer layer)
        {
            return new VerbindungslinieBauwerkGenerator(extranSystem, layer);
        }

        public IObjectDialogCustomActionsFactory ObjectDialogCustomActionsFactory { get; set; }

        public ImageSource IconImageSource { get; set; }

        public IBelsaRixCustomActions BelsaRixCustomActions { get; set; }

        private bool isAcad;
        /// <summary>
        /// Setting it re-selects the coloring mode. Elsewhere it makes ShowWpfDialog&lt;T&gt; list
        /// only the passed entity, skips the calculation licence check, and enables Gips-only
        /// members such as GipsContentDict. OpenDatabase copies it into IsGips of each new system.
        /// </summary>
        public bool IsAcad
        {
            get => isAcad;
            set
            {
                isAcad = value;
                UpdateExecutingProgram();
            }
        }

        public bool IsGipsAdvanced { get; set; }

        private bool _isFogPro;
        /// <summary>
        /// Setting it also updates an already open system, so the mode change needs no reopen;
        /// OpenDatabase copies it onto each new system.
        /// </summary>
        public bool IsFogPro
        {
            get => _isFogPro;
            set
            {
                _isFogPro = value;
                if (ExtranSystem != null)
                {
                    ExtranSystem.IsFogPro = value;
                }
                UpdateExecutingProgram();
            }
        }

        /// <summary>
        /// Asks the view to refresh objects of the given type when the view supports property
        /// change refresh; otherwise nothing happens.
        /// </summary>
        public void RefeshNetzansichtForObjectType(Type type)
        {
            (NetzansichtOwner?.GetView() as INetzansichtPropertyChanged)?.RefreshObjectType(type);
        }

        /// <summary>
        /// IsAcad takes precedence: with both flags true the coloring mode is Gips, and FogPro is
        /// chosen only while IsAcad is false.
        /// </summary>
        private void UpdateExecutingProgram()
        {
            if (IsAcad)
            {
                FrmColoring._ExecutingProgram = EExecutingProgram.Gips;
            }
            else if (IsFogPro)
            {
                FrmColoring._ExecutingProgram = EExecutingProgram.FogPro;
            }
            else
            {
                FrmColoring._ExecutingProgram = EExecutingProgram.HEEditor;
            }
        }
        #endregion

        #region WPF Dialog

        /// <summary>
        /// Attached to the Closed event of each ObjectDialog that ShowWpfDialog&lt;T&gt; creates
        /// afterwards; dialogs already open keep the handler that was set when they were made.
        /// </summary>
        public EventHandler WpfDialogClosed;

        #endregion

        #region Methoden

        /// <summary>
        /// Neu Laden der Einstellungen
        /// </summary>
        public void ReloadEinstellungen()
        {
            LoadEinstellungen();
        }
        /// <summary>
        /// Three-step fallback. If the per-user file is missing it is first created from the common
        /// or installed copy. If reading fails, the file is recreated the same way and read once
        /// more. If that fails too, defaults from a new EditorEinstellungen are used, so a broken
        /// file does not stop the start.
        /// </summary>
        private void LoadEinstellungen()
        {
            var pathEditorEinstell = LocalAppDataPath + @"\EditorEinstellungen.config.xml";
            if (!File.Exists(pathEditorEinstell))
            {
                ResetEinstellungen(pathEditorEinstell);
            }

            if (LoadEinstellungenFromFile(pathEditorEinstell))
            {
                return;
            }
            
            ResetEinstellungen(pathEditorEinstell);
            if (!LoadEinstellungenFromFile(pathEditorEinstell))
            {
                this.einstellungen = new EditorEinstellungen();
            }

            
        }

        /// <summary>
        /// Returns the loader's success flag; an exception reported through the out parameter is
        /// only logged, not thrown.
        /// </summary>
        private bool LoadEinstellungenFromFile(string pathEditorEinstell)
        {
            Exception exception;
            bool erg = Evdania.Gui.Forms.EditorEinstellungen.LoadFromFile(pathEditorEinstell, out this.einstellungen, out exception);

            if (exception != null)
            {
                Logger.Log.Message(exception);
            }
            return erg;
        }

        /// <summary>
        /// Creates the per-user folder if needed. A machine-wide settings file is then moved into
        /// it, which removes the machine-wide copy; otherwise the file shipped next to the program
        /// is copied, overwriting an existing per-user file. Errors, such as a move onto an
        /// existing target, are logged and swallowed, so the caller's next read decides what
        /// happens.
        /// </summary>
        private void ResetEinstellungen(string pathEditorEinstell)
        {
            try
            {
                var _commonAppData = CommonAppDataPath + @"\EditorEinstellungen.config.xml";
                if (!Directory.Exists(LocalAppDataPath))
                {
                    Directory.CreateDirectory(LocalAppDataPath);
                }
                if (File.Exists(_commonAppData))
                {
                    File.Move(_commonAppData, pathEditorEinstell);
                }
                else
                {
                    File.Copy(StartupPath + @"\EditorEinstellungen.config.xml", pathEditorEinstell, true);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Singleton-Instanz des EditorManager-Objektes holen. Das Objekt wird, sollte es noch nicht existieren, erstellt.
        /// </summary>
        public static EditorManager GetInstance()
        {
            // The null check and the construction both run under the lock, so two threads cannot
            // create two instances; the constructor runs while the lock is held.
            lock (lockObject)
            {
                if (manager == null)
                {
                    manager = new EditorManager();
                }
            }
            return manager;
        }

        /// <summary>
        /// Zeigt den Dialog zur Schachtschnittbearbeitung
        /// </summary>
        /// <param name="element">Schachtelement</param>
        public void ShowSchachtschnittDialog(BusinessEntity element)
        {
            // Passes no size, so the window keeps its own default width and height.
            ShowSchachtschnittDialog(element, null, null);
        }

        /// <summary>
        /// Zeigt den Dialog zur Schachtschnittbearbeitung
        /// </summary>
        /// <param name="element">Schachtelement</param>
        public void ShowSchachtschnittDialog(BusinessEntity element, double? width, double? heigth)
        {
            // Opens the shaft section window modelessly and registers its view model in the window
            // list, which must be set. An element that is not a KnotenDO reaches the view model as
            // null through the as cast.
            Windows.Views.WndSchachtSchnitt schachtschnittWindow = new Windows.Views.WndSchachtSchnitt();
            Windows.ViewModels.SchachtSchnittViewModel dataContext
                = new Windows.ViewModels.SchachtSchnittViewModel(element as KnotenDO);
            // The view model gets the window's ZoomExtends as a delegate, so it can ask the view
            // to fit the drawing without knowing the view type.
            dataContext.ZoomExtends = new Windows.ViewModels.SchachtSchnittViewModel.ZoomExtendsDel(schachtschnittWindow.ZoomExtends);
            schachtschnittWindow.DataContext = dataContext;
            if (width != null)
            {
                schachtschnittWindow.Width = width.Value;
            }
            if (heigth != null)
            {
                schachtschnittWindow.Height = heigth.Value;
            }
            dataContext.Window = new WpfWindow(schachtschnittWindow);
            schachtschnittWindow.Show();
            this.fensterliste.AddWindowToFensterliste(dataContext);
        }

        /// <summary>
        /// Opens the settings window modally on the requested page; the system argument is null
        /// when no database is open or the system is not an ExtranSystem.
        /// </summary>
        public void ShowEinstellungenNeu(Windows.ViewModels.EinstellungenViewModel.EinstellungsPage page = Windows.ViewModels.EinstellungenViewModel.EinstellungsPage.Allgemein)
        {
            var settingsWindow = new Windows.Views.Einstellungen.WndEinstellungen(ExtranSystem as ExtranSystem, this.Einstellungen, page);
            settingsWindow.Icon = this.IconImageSource;
            settingsWindow.ShowDialog();
        }

        /// <summary>
        /// Uses WPF when the exact runtime type name is in the dialog map; otherwise it builds a
        /// WinForms form by name through GetObjektDialog and shows it. Returns the dialog or null.
        /// Any exception while building or showing is swallowed, and the value assigned so far is
        /// returned.
        /// </summary>
        public object ShowObjectDialog(BusinessEntity obj)
        {
            object dia = null;
            // The switcher is disposed when the block ends, also on the early return and after a
            // swallowed exception.
            using (new ResourceSwitcherGips())
            {
                try
                {
                    if (ExtranSystem == null)
                    {
                        return null;
                    }

                    string objName = obj.GetType().Name;
                    if (HasWpfDialog(objName))
                    {
                        dia = ShowWpfDialog(objName, obj);
                    }
                    else
                    {
                        dia = GetObjektDialog(obj);
                        ShowFormObjektDialog(dia);
                    }
                }
                catch { }
            }

            return dia;
        }

        /// <summary>
        /// Dialog class from a type name: the last two characters are cut, so "RohrDO" becomes
        /// "Rohr", then "Haltung", then "Evdania.HE_Editor.Core.FrmHaltung". Names shorter than
        /// two characters throw.
        /// </summary>
        public object ShowObjectDialog(string className)
        {
            // The WPF map is checked with the full name before the two-character cut. Since RohrDO
            // is in the map, the Rohr-to-Haltung renaming below applies only to other names that
            // read Rohr after the cut.
            if (HasWpfDialog(className))
            {
                return ShowWpfDialog(className);
            }
            className = className.Substring(0, className.Length - 2);
            if (className == "Rohr")
            {
                className = "Haltung";
            }
            else if (className == "Sonderprofil")
            {
                className = "Profil";
            }
            else if (className == "OffenesSonderprofil")
            {
                className = "Gerinne";
            }
            else if (className == "Aussengebiet")
            {
                // 080 holds no view model for it: its object dialog is ObjectAussengebietDO.
                return ShowDialog(typeof(ObjectAussengebietDO).FullName);
            }
            // Isy types keep their forms in the IsyLtg namespace, so "IsySchachtDO" becomes
            // "Evdania.HE_Editor.Core.IsyLtg.FrmIsySchacht".
            if (className.StartsWith("Isy"))
            {
                className = "Evdania.HE_Editor.Core.IsyLtg.Frm" + className;
            }
            else
            {
                className = "Evdania.HE_Editor.Core.Frm" + className;
            }
            return ShowDialog(className);
        }

        /// <summary>
        /// Exact, case-sensitive match on the simple type name, the same key format
        /// ShowObjectDialog uses.
        /// </summary>
        public bool HasWpfDialog(string typeName)
        {
            return _wpfDialogActions.ContainsKey(typeName);
        }

        /// <summary>
        /// Expects a Form; any other non-null object makes the cast throw. With a window list, the
        /// form gets custom actions and the FogPro adaptation and is shown through the list.
        /// Without one it is shown modally, and the call returns only after the user closes it.
        /// </summary>
        public void ShowFormObjektDialog(object form)
        {
            if (form != null)
            {
                Form winForm = (Form)form;
                
                // Gives the form keyboard focus as soon as it has been shown.
                winForm.Shown += (sender, args) => { winForm.Focus(); };

                if (fensterliste != null)
                {
                    if (ObjectDialogCustomActionsFactory != null)
                    {
                        if (form is IFrmObjektDialog customActionsDialog)
                        {
                            customActionsDialog.CustomActions = ObjectDialogCustomActionsFactory.Create();
                        }
                    }

                    if (IsFogPro)
                    {
                        if (form is IAdaptableDialog adaptableDialog)
                        {
                            adaptableDialog.AdaptForFogPro();
                        }
                    }

                    fensterliste.ShowFensterlistenDialog(winForm);
                }
                else
                {
                    ShowModalDialog(form as Form);
                }

                // The closing handler is attached only outside FogPro mode.
                if (form is Form && !IsFogPro)
                {
                    (form as Form).Closing += new System.ComponentModel.CancelEventHandler(EditorManager_Closing);
                }
            }
        }

        /// <summary>
        /// When a dialog closes, switches Redraw of its edited object off and on again, unless the
        /// dialog has no such object or the object is deleted. The sender must implement
        /// IFrmObjektDialog.
        /// </summary>
        void EditorManager_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EvdaniaObjektDO ent = (sender as IFrmObjektDialog).GetCurrentEntity() as EvdaniaObjektDO;
            if (ent != null && !ent.IsDeleted())
            {
                ent.Redraw = false;
                ent.Redraw = true;
            }
        }

        /// <summary>
        /// Builds value/display-name pairs for the catalog enum with the given name, in catalog
        /// order; the name must exist in the catalog. With withEmpty an entry with null value and
        /// empty text comes first, so an enum with two values yields three entries.
        /// </summary>
        public List<EnumWithName> GetEnumListeFunction(string nameEnum, bool withEmpty = false)
        {
            var enumValues = Manager.Katalog.Enum.Find(beb => beb.Name.Equals(nameEnum)).Wertepaar;

            var enums = new List<EnumWithName>();

            if (withEmpty)
            {
                enums.Add(new EnumWithName(null, ""));
            }

            foreach (var enumValue in enumValues)
            {
                enums.Add(new EnumWithName(enumValue.Wert, enumValue.DisplayName));
            }

            return enums;
        }

        /// <summary>
        /// Zeigt die TableHelp an
        /// </summary>
        public IFrmObjektDialog ShowObjectTableHelp(BusinessEntity obj)
        {
            // Shows the help of the object's own dialog when one can be built; that dialog is
            // created only to call ShowHelp and is never shown. Otherwise the general table help
            // topic opens. Returns null on every path.
            if (ExtranSystem == null)
            {
                return null;
            }


            IFrmObjektDialog form = GetObjektDialog(obj);

            if (form != null)
            {
                form.ShowHelp();
                form = null;
            }
            else
            {
                EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.UmgangTabellen);
            }
            return null;
        }

        /// <summary>
        /// Resolves a WinForms dialog in three stages. Some linking entities are first replaced by
        /// the entity they point to. Then a form class named after the type is looked up by
        /// reflection. If there is none, a fixed list of types maps to shared forms. The form is
        /// initialised with the entity, settings are applied, and null comes back when nothing
        /// matches.
        /// </summary>
        private IFrmObjektDialog GetObjektDialog(BusinessEntity obj)
        {
            IFrmObjektDialog form = null;
            Form newdialog = null;

            using (new ResourceSwitcherGips())
            {
                // An Isy shaft that links to a shaft opens the linked shaft's dialog; without a
                // link it goes on with its own type name.
                if (obj is IsySchachtDO && (obj as IsySchachtDO).SchachtRef != null)
                {
                    return GetObjektDialog((obj as IsySchachtDO).SchachtRef);
                }

                // A label configuration is edited through the object configuration it belongs to,
                // when it has one.
                if (obj is GipsLabelConfigurationDO configurationLabelDo)
                {
                    GipsObjectConfigurationDO konfig = configurationLabelDo.GetKonfiguration();
                    if (konfig != null)
                    {
                        obj = konfig;
                    }
                }

                // A group assignment opens the dialog of its group when it references one.
                if (obj is GruppenzuordnungDO zuordnungGruppe && zuordnungGruppe.GruppeRef != null)
                {
                    return GetObjektDialog(zuordnungGruppe.GruppeRef);
                }

                // Full type name to dialog class: "Evdania.Extran.Data.DataObjects.SchachtDO"
                // becomes "Schacht" and then "Evdania.HE_Editor.Core.FrmSchacht". Type names must
                // end in two characters that can be dropped.
                string dialogName = obj.GetType().ToString();
                dialogName = dialogName.Substring(dialogName.LastIndexOf('.') + 1);
                dialogName = dialogName.Substring(0, dialogName.Length - 2);

                if (dialogName.StartsWith("Isy"))
                {
                    dialogName = "Evdania.HE_Editor.Core.IsyLtg.Frm" + dialogName;
                }
                else
                {
                    dialogName = "Evdania.HE_Editor.Core.Frm" + dialogName;
                }

                // Type.GetType with a name that has no assembly part searches only the calling
                // assembly and the core library. The forms must therefore live in this assembly;
                // otherwise type is null and the fallbacks below run.
                System.Type type = System.Type.GetType(dialogName);
                if (type != null)
                {
                    form = Activator.CreateInstance(type) as IFrmObjektDialog;
                }

                if (form != null)
                {
                    form.InitDialogWithObject(obj, ExtranSystem, NetzansichtOwner);
                }
                else
                {
                    // Types without a form of their own share one: open and special profiles,
                    // pipes, the Hystem parameter set (cast to HystemParametersatzDO), the Hystem
                    // pipe through its referenced pipe, outer areas, and rain gauge assignments
                    // through their parameter set. Any other type leaves newdialog null.
                    if (obj is OffenesSonderprofilDO openSpecProf)
                    {
                        newdialog = new FrmGerinne();
				        ((FrmGerinne)newdialog).InitDialog(openSpecProf, ExtranSystem, NetzansichtOwner);
                    }
                    else if (obj is SonderprofilDO specProf)
			        {
                        newdialog = new FrmProfil();
				        ((FrmProfil)newdialog).InitDialog(specProf, ExtranSystem, NetzansichtOwner);
                    }
                    else if (obj is RohrDO pipe)
			        {
                        newdialog = new FrmHaltung();
				        ((FrmHaltung)newdialog).InitDialog(pipe, ExtranSystem, NetzansichtOwner);
                    }
                    else if (obj is HysParParametersatzDO settings)
                    {
				     
                        newdialog = new FrmHystemParametersatz();
					    ((FrmHystemParametersatz)newdialog).InitDialog((HystemParametersatzDO)settings, ExtranSystem, NetzansichtOwner);
                    }
                    else if (obj is HaltungHystemDO hystem)
			        {
                        // Without a referenced pipe no dialog is created and null is returned.
                        if(hystem.RohrRef != null) {
						    newdialog = new FrmHaltung();
						    ((FrmHaltung)newdialog).InitDialog(((HaltungHystemDO)obj).RohrRef, ExtranSystem, NetzansichtOwner);
                        }

                    }
                   
                    else if (obj is AussengebietDO aussengebiet)
                    {
                        newdialog = new ObjectAussengebietDO();
                        ((ObjectAussengebietDO)newdialog).InitDialog(aussengebiet, ExtranSystem, NetzansichtOwner);
                    }
				    else if (obj is RegenschreiberZuordnungDO zuordnungRegenschreiber && zuordnungRegenschreiber.HystemParametersatzRef != null)
				    {
					    newdialog = new FrmHystemParametersatz();
					    ((FrmHystemParametersatz)newdialog).InitDialog(((RegenschreiberZuordnungDO)obj).HystemParametersatzRef, ExtranSystem, NetzansichtOwner);
                    }

                    form = newdialog as IFrmObjektDialog;
                }
                // Runs also when form is null; FillSettings then only logs the null call.
                FillSettings(form, einstellungen);
                return form;
            }     
        }

        /// <summary>
        /// Creates a form from a fully qualified type name without showing it. An unknown type
        /// shows a message and gives null, and so does a created object that is not a Form. Without
        /// an open system null is returned before any lookup.
        /// </summary>
        public Form CreateDialog(string typeName)
        {
            Form form = null; 
            using (new ResourceSwitcherGips())
            {
                if (ExtranSystem == null)
                {
                    return null;
                }


                System.Type type = System.Type.GetType(typeName);
                if (type == null)
                {
                    MessageBox.Show(Properties.Resources.TypNichtGefunden + ": " + typeName);
                    return null;
                }

                // The type needs a public parameterless constructor for Activator.CreateInstance.
                object dialog = Activator.CreateInstance(type);
                if (dialog is IFrmObjektDialog)
                {
                    (dialog as IFrmObjektDialog).ExtranSystem = ExtranSystem;
                    (dialog as IFrmObjektDialog).SetNetzansichtOwner(NetzansichtOwner);
                }
                FillSettings(dialog, einstellungen);

                form = dialog as Form;
            }
            return form;
        }

        /// <summary>
        /// Same steps and same result as CreateDialog for a given name; it also returns a WinForms
        /// Form.
        /// </summary>
        public Form CreateWpfDialog(string typeName)
        {
            Form form = null;
            using (new ResourceSwitcherGips())
            {
                if (ExtranSystem == null)
                {
                    return null;
                }


                System.Type type = System.Type.GetType(typeName);
                if (type == null)
                {
                    MessageBox.Show(Properties.Resources.TypNichtGefunden + ": " + typeName);
                    return null;
                }

                object dialog = Activator.CreateInstance(type);
                if (dialog is IFrmObjektDialog)
                {
                    (dialog as IFrmObjektDialog).ExtranSystem = ExtranSystem;
                    (dialog as IFrmObjektDialog).SetNetzansichtOwner(NetzansichtOwner);
                }
                FillSettings(dialog, einstellungen);

                form = dialog as Form;
            }
            return form;
        }

        /// <summary>
        /// Dispatches through the dialog map. Names not in the map throw NotSupportedException, so
        /// callers check HasWpfDialog first, as ShowObjectDialog does.
        /// </summary>
        public ObjectDialog ShowWpfDialog(string typeName, BusinessEntity be = null)
        {
            if (_wpfDialogActions.ContainsKey(typeName))
            {
                return _wpfDialogActions[typeName].Invoke(be);
            }

            throw new NotSupportedException($"WPF Dialog for type '{typeName}' is not supported.");
        }

        /// <summary>
        /// Opens an object dialog listing all objects of exactly type T that pass the filter,
        /// sorted by name, with be as the current entity. The GetType comparison leaves subclasses
        /// out. In Gips mode with a given entity only that entity is listed. Needs an open system.
        /// Returns the new window, or null when an existing window for the single object was
        /// brought forward.
        /// </summary>
        public ObjectDialog ShowWpfDialog<T>(BusinessEntity be = null, Func<T, bool> filter = null)
            where T : EvdaniaObjektDO
        {
            ObjectDialog newdialog = null;
            using (new ResourceSwitcherGips())
            {
                // A caller's filter is used as given; only a missing one is replaced by the
                // default.
                if (filter == null)
                {
                    filter = GetDefaultFilter<T>(be);
                }

                List<T> objects;
                if (!IsAcad || be == null)
                {
                    objects = ExtranSystem.GetList<T>(ent => ent.GetType() == typeof(T) && filter(ent));
                }
                else
                {
                    objects = new List<T>();
                    // This direct cast requires be to be a T.
                    objects.Add((T)be);
                }

                var all = objects.OrderBy(x => x.Name).Cast<EvdaniaObjektDO>().ToList();

                // Reuse happens only in Gips or FogPro mode with exactly one listed object,
                // because the window id is derived from that object; otherwise a new dialog is
                // built.
                if (all.Count == 1)
                {
                    if (IsAcad || IsFogPro)
                    {
                        var existing = fensterliste?.GetWindowFromFensterlisteById(ObjectDialogViewModel<T>.GetFensterIdForObject(all[0]));
                        if (existing != null)
                        {
                            if (existing.WindowState == System.Windows.WindowState.Minimized)
                                existing.WindowState = System.Windows.WindowState.Normal;

                            existing.Visibility = System.Windows.Visibility.Visible;
                            existing.Focus();
                            return null;
                        }
                    }
                }

                // A type without a registered context passes null to the view model.
                _viewModelContexts.TryGetValue(typeof(T), out object context);

                newdialog = new ObjectDialog();
                ObjectDialogViewModel<T> dataContext =
                    new ObjectDialogViewModel<T>(ExtranSystem, be, Manager.NetzansichtOwner,
                        all, this, context);
                FillSettings(dataContext, einstellungen);
                dataContext.Window = new WpfWindow(newdialog);
                newdialog.DataContext = dataContext;
                // Lets a modeless WPF window opened from a WinForms application receive keyboard
                // input.
                ElementHost.EnableModelessKeyboardInterop(newdialog);
                if (WpfDialogClosed != null)
                {
                    newdialog.Closed += WpfDialogClosed;
                }

                // When the list refuses the view model, the window listed under the same title is
                // closed and the add is retried, so the new dialog takes the old one's place.
                if (fensterliste != null)
                {
                    if (!fensterliste.AddWindowToFensterliste(dataContext))
                    {
                        fensterliste.GetWindowFromFensterliste(dataContext.Titel)?.Close();
                        fensterliste.AddWindowToFensterliste(dataContext);
                    }
                    newdialog.Show();
                    return newdialog;
                }
            }

            // Without a window list the dialog is built and returned but not shown, so the caller
            // must show it.
            return newdialog;
        }

        /// <summary>
        /// In FogPro mode with a geometric entity the filter keeps only that very entity (reference
        /// equality), so the dialog lists one object; in every other case it keeps all.
        /// </summary>
        private Func<T, bool> GetDefaultFilter<T>(BusinessEntity be) where T : BusinessEntity
        {
            return IsFogPro &&
                   be is IGeometrieObjekt
                ? entity => entity == be
                : (Func<T, bool>)((entity) => true);
        }

        /// <summary>
        /// Creates the form like CreateDialog, then shows it. Through the window list it gets
        /// custom actions and the FogPro adaptation, stays open and is returned. Without a list it
        /// is shown modally, disposed, and null is returned. A missing system, an unknown type or a
        /// non-Form object also give null.
        /// </summary>
        public Form ShowDialog(string typeName)
        {
            using (new ResourceSwitcherGips())
            {
                if (ExtranSystem == null)
                {
                    return null;
                }

                System.Type type = System.Type.GetType(typeName);
                if (type == null)
                {
                    MessageBox.Show(Properties.Resources.TypNichtGefunden + ": " + typeName);
                    return null;
                }

                object dialog = Activator.CreateInstance(type);
                if (dialog is IFrmObjektDialog)
                {
                    (dialog as IFrmObjektDialog).ExtranSystem = ExtranSystem;
                    (dialog as IFrmObjektDialog).SetNetzansichtOwner(NetzansichtOwner);
                }
                FillSettings(dialog, einstellungen);
                Form form = dialog as Form;
                if (form != null)
                {
                    if (fensterliste != null)
                    {
                        if (ObjectDialogCustomActionsFactory != null)
                        {
                            if (form is IFrmObjektDialog customActionsDialog)
                            {
                                customActionsDialog.CustomActions = ObjectDialogCustomActionsFactory.Create();
                            }
                        }

                        if (IsFogPro)
                        {
                            if (form is IAdaptableDialog adaptableDialog)
                            {
                                adaptableDialog.AdaptForFogPro();
                            }
                        }

                        fensterliste.ShowFensterlistenDialog(form);
                        return form;
                    }
                    else
                    {
                        ShowModalDialog(form);
                        form.Dispose();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Variant for generic object forms. When the created form is a
        /// FrmObjektdialog&lt;Objekttyp&gt;, it receives the condition and initialiser functions
        /// and, if one is given, the window title. Unlike ShowDialog(string) it applies no custom
        /// actions or FogPro adaptation and returns nothing.
        /// </summary>
        public void ShowDialog<Objekttyp>(string typeName, Func<Objekttyp, bool> funcBedingung, Func<Objekttyp, bool> funcInitialize, string titel) where Objekttyp : BusinessEntity
        {
            using (new ResourceSwitcherGips())
            {
                if (ExtranSystem == null)
                {
                    return;
                }

                System.Type type = System.Type.GetType(typeName);
                if (type == null)
                {
                    MessageBox.Show(Properties.Resources.TypNichtGefunden + ": " + typeName);
                    return;
                }

                object dialog = Activator.CreateInstance(type);
                if (dialog is IFrmObjektDialog)
                {
                    (dialog as IFrmObjektDialog).ExtranSystem = ExtranSystem;
                    (dialog as IFrmObjektDialog).SetNetzansichtOwner(NetzansichtOwner);
                    // The is test also holds for subclasses of FrmObjektdialog<Objekttyp>, but not
                    // for forms built on another type argument.
                    if (dialog is FrmObjektdialog<Objekttyp>)
                    {
                        (dialog as FrmObjektdialog<Objekttyp>).funcBedingung = funcBedingung;
                        (dialog as FrmObjektdialog<Objekttyp>).funcInitialize = funcInitialize;

                        if (!String.IsNullOrEmpty(titel))
                        {
                            (dialog as FrmObjektdialog<Objekttyp>).Text = titel;
                        }
                    }
                }
                FillSettings(dialog, einstellungen);
                Form form = dialog as Form;
                if (form != null)
                {
                    if (fensterliste != null)
                    {
                        fensterliste.ShowFensterlistenDialog(form);

                        return;
                    }
                    else
                    {
                        ShowModalDialog(form);
                        form.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the dialog the way GetObjektDialog does, but without the linking-entity
        /// redirects, the Isy namespace and the later fallbacks. It shows the dialog modally and
        /// disposes it. Returns true only when the dialog ends with OK; no system or no dialog
        /// gives false.
        /// </summary>
        public bool ShowModalObjectDialog(BusinessEntity obj)
        {
            if (ExtranSystem == null)
            {
                return false;
            }

            System.Windows.Forms.DialogResult result = DialogResult.Cancel;

            // The resource switch is done by hand here and undone at the end instead of in a using
            // block.
            ResourceSwitcherGips.Switch();

            IFrmObjektDialog form = null;
            Form newdialog = null;

            String dialogname = obj.GetType().ToString();
            dialogname = dialogname.Substring(dialogname.LastIndexOf('.') + 1);
            dialogname = dialogname.Substring(0, dialogname.Length - 2);
            dialogname = "Evdania.HE_Editor.Core.Frm" + dialogname;
            System.Type type = System.Type.GetType(dialogname);
            if (type != null)
            {
                form = Activator.CreateInstance(type) as IFrmObjektDialog;
            }

            if (form != null)
            {
                form.InitDialogWithObject(obj, ExtranSystem, NetzansichtOwner);
            }
            else
            {
                if (obj is OffenesSonderprofilDO openSpecProf)
                {
                        newdialog = new FrmGerinne();
			        	((FrmGerinne)newdialog).InitDialog(openSpecProf, ExtranSystem, NetzansichtOwner);
                }
                else if (obj is SonderprofilDO specProf)
			    {
                        newdialog = new FrmProfil();
				        ((FrmProfil)newdialog).InitDialog(specProf, ExtranSystem, NetzansichtOwner);
                }

                else if (obj is RohrDO pipe)
			    {
                        newdialog = new FrmHaltung();
				        ((FrmHaltung)newdialog).InitDialog(pipe, ExtranSystem, NetzansichtOwner);
                }
                else if (obj is HysParParametersatzDO settings)
			    {
                        newdialog = new FrmHystemParametersatz();
					    ((FrmHystemParametersatz)newdialog).InitDialog((HystemParametersatzDO)settings, ExtranSystem, NetzansichtOwner);
                    }

                form = newdialog as IFrmObjektDialog;
            }
            FillSettings(form, einstellungen);

            if (IsFogPro && form != null)
            {
                ((IAdaptableDialog)form).AdaptForFogPro();
            }

            // A dialog that is not a Form is not shown and counts as Cancel.
            Form winform = form as Form;
            if (winform != null)
            {
                result = ShowModalDialog(winform);
                winform.Dispose();
            }
            else
            {
                result = DialogResult.Cancel;
            }

            ResourceSwitcherGips.SwitchBack();

            return result == DialogResult.OK;
        }

        /// <summary>
        /// Uses the caller's dialog instance: initialises it with obj and shows it modally. It is
        /// not disposed here, so the caller keeps ownership. A null form or no system gives Cancel.
        /// </summary>
        public DialogResult ShowModalObjectDialog(BusinessEntity obj, IFrmObjektDialog form)
        {
            if (ExtranSystem == null)
            {
                return DialogResult.Cancel;
            }
            if (form != null)
            {
                form.InitDialogWithObject(obj, ExtranSystem, NetzansichtOwner);
                return ShowModalDialog(form as Form);
            }
            return DialogResult.Cancel;
        }

        /// <summary>
        /// Opens the table for the type's simple name, modeless when a window list exists.
        /// </summary>
        public void ShowObjectTable(Type type)
        {
            this.ShowObjectTable(type.Name);
        }

        /// <summary>
        /// Opens the table of that type filtered to the object with the given id.
        /// </summary>
        public void ShowObjectSelectTable(Type type, string id)
        {
            this.ShowObjectTable(type.Name, id);
        }

        /// <summary>
        /// Builds the generic table dialog for a data type name, titled with the catalog's display
        /// name or empty text. With a window list and modal false the dialog stays open and is
        /// returned. Otherwise it is shown modally, disposed, and null is returned. The main window
        /// cursor is reset to default at the end.
        /// </summary>
        public Form ShowObjectTable(string datentypName, string id = null, bool modal = false)
        {
            using (new ResourceSwitcherGips())
            {
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.WaitCursor;
                }

                string titelTabelle = "";
                KatalogdefinitionTabelle kdTabelle = Katalog.Tabelle.Find(delegate(KatalogdefinitionTabelle f) { return f.Name == datentypName; });
                if (kdTabelle != null)
                {
                    titelTabelle = kdTabelle.DisplayName;
                }

                try
                {
                    // Creates a throw-away instance of the named type from the data objects
                    // assembly only to test for EinzeleinleiterDO. For that table the inflow model
                    // of every single discharger is recomputed before display. A name that cannot
                    // be instantiated only logs the exception.
                    var handle = System.Activator.CreateInstance("Extran.Data.DataObjects", "Evdania.Extran.Data.DataObjects." + datentypName);
                    var obj = handle.Unwrap();
                    var einzeleinleiter = obj as EinzeleinleiterDO;
                    if (einzeleinleiter != null)
                    {
                        var einzelEinleiterDos = ExtranSystem.GetList<EinzeleinleiterDO>();
                        foreach (var einzeleinleiterDO in einzelEinleiterDos)
                        {
                            einzeleinleiterDO.BerechneZuflussModell();
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log.Message(e);
                }
                Form form = null;

                // With a net view owner the table is linked to its view for selection; without one
                // it opens unlinked.
                if (NetzansichtOwner != null)
                {
                    form = FrmTabelledialogGeneric.CreateDialog(datentypName, ExtranSystem, titelTabelle, Manager.Katalog, NetzansichtOwner.GetView() as IInterfaceTabelle, NetzansichtOwner, Einstellungen);
                }
                else
                {
                    form = FrmTabelledialogGeneric.CreateDialog(datentypName, ExtranSystem, titelTabelle, Manager.Katalog, null, null, Einstellungen);
                }

                var frm = form as IFrmTabellendialogCopyAndPaste;

                if (frm != null)
                {
                    // Layer, scale and arrow configuration tables allow neither multi-row updates
                    // nor new rows.
                    if (datentypName == "GipsLayerDO" || datentypName == "GipsMassstabDO" || datentypName == "GipsArrowConfigurationDO")
                    {
                        frm.MehrfachUpdateAllowed = false;
                        frm.InsertAllowed = false;
                    }
                }

                if (form != null)
                {
                    if (NetzansichtOwner != null)
                    {
                        // Called by reflection, since the form's static type does not expose these
                        // methods. A missing method is skipped, and exceptions from the call are
                        // ignored.
                        var setNetzansichtOwner = form.GetType().GetMethod("SetNetzansichtOwner");
                        if (setNetzansichtOwner != null)
                        {
                            try
                            {
                                setNetzansichtOwner.Invoke(form, new object[] { NetzansichtOwner });
                            }
                            catch (Exception) { }
                        }
                    }

                    if (!string.IsNullOrEmpty(id))
                    {
                        var setFilter = form.GetType().GetMethod("FilterOnId");
                        if (setFilter != null)
                        {
                            try
                            {
                                setFilter.Invoke(form, new object[] { id });
                            }
                            catch (Exception) { }
                        }
                    }
                    if (MainWindow != null)
                    {
                        MainWindow.Cursor = Cursors.WaitCursor;
                    }
                    if (fensterliste != null && !modal)
                    {
                        fensterListe.ShowFensterlistenDialog(form);
                    }
                    else
                    {
                        ShowModalDialog(form);
                        form.Dispose();
                        form = null;
                    }

                    if (MainWindow != null)
                    {
                        MainWindow.Cursor = Cursors.Default;
                    }
                }

                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.Default;
                }
                return form;
            }
        }

        /// <summary>
        /// Opens a table of the child objects of a hierarchical object, titled mainTitel, filled
        /// from the object's own child list and tied to its parent entity. Needs the net view owner
        /// and the window list. The child type must have a public parameterless constructor,
        /// because an instance is created for the type test.
        /// </summary>
        public void ShowChildObjectDialog(IHierarchicalObject objekt, KatalogdefinitionTabelle tabelle, string mainTitel)
        {
            if (objekt is EvdaniaObjektDO && (EvdaniaObjektDO)Activator.CreateInstance(objekt.HierarchicalObjectType) is EvdaniaObjektDO)
            {
                Form form = FrmTabelledialogGeneric.CreateDialog(objekt.HierarchicalObjectType.Name, ExtranSystem, mainTitel, katalog, NetzansichtOwner.GetView() as IInterfaceTabelle, NetzansichtOwner, Einstellungen);

                (form as IFrmTabellendialogHierarchical).KatalogdefinitionTabelle = tabelle;
                (form as IFrmTabellendialogHierarchical).GetBindingListSource = new GetBindingListSourceDelegate(objekt.GetListKindTabelle);
                (form as IFrmTabellendialogHierarchical).MehrfachzuweisungOk = null;
                (form as IFrmTabellendialogHierarchical).ParentEntity = objekt.GetParentEntity();

                fensterliste.ShowFensterlistenDialog(form);
            }
        }

        /// <summary>
        /// Keeps one form per caller-held reference. A null or disposed form is recreated from
        /// parameters, a visible one is brought to front, and a hidden one is shown through the
        /// window list, which must be set. The ref parameter hands the new instance back, so the
        /// caller's next call reuses it.
        /// </summary>
        public void ShowAssistent<T>(ref T frm, object[] parameters) where T : Form
        {
            if (frm == null)
            {
                frm = Activator.CreateInstance(typeof(T), parameters) as T;
            }
            if (frm.IsDisposed)
            {
                frm = Activator.CreateInstance(typeof(T), parameters) as T;
            }
            if (frm.Visible)
            {
                frm.BringToFront();
            }
            else
            {
                Manager.fensterListe.ShowFensterlistenDialog(frm);
            }
        }

        public System.Windows.Window ShowWpfAssistent<T>()
            where T : AssistentViewModel
        {
            // The window list holds at most one assistant view model per T; finding one means that
            // assistant is already open.
            AssistentDialogViewModel<T> dialogViewModel = (AssistentDialogViewModel<T>)fensterliste.GetWindowFromFensterliste<AssistentDialogViewModel<T>>();
            System.Windows.Window newdialog = null;
            if (dialogViewModel == null || dialogViewModel == null)
            {
                newdialog = new AssistentView();
                dialogViewModel =
                    new AssistentDialogViewModel<T>(ExtranSystem, NetzansichtOwner, Manager);
                newdialog.DataContext = dialogViewModel;
                dialogViewModel.Window = new WpfWindow(newdialog);
                ElementHost.EnableModelessKeyboardInterop(newdialog);
                Manager.fensterListe.AddWindowToFensterliste(dialogViewModel);
            }
            else
            {
                // An open assistant is only activated; newdialog stays null, so null is returned.
                if (dialogViewModel != null)
                {
                    dialogViewModel.Window.Activate();
                }
            }

            if (newdialog == null)
            {
                return null;
            }

            // A window created just above has not been shown yet, so IsActive is false and Show
            // runs.
            if (newdialog.IsActive)
            {
                newdialog.BringIntoView();
            }
            else
            {
                newdialog.Show();
            }
            return newdialog;
        }

        /// <summary>
        /// Convenience overload that passes the current system as the only constructor argument.
        /// </summary>
        public void ShowAssistent<T>(ref T frm) where T : Form
        {
            ShowAssistent(ref frm, new object[] { ExtranSystem });
        }

        /// <summary>
        /// Saves under a new file name and returns the system's result; an exception is logged and
        /// gives false.
        /// </summary>
        public bool SaveDBAs(string dateiname)
        {
            var success = true;
            try
            {
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.WaitCursor;
                }

                success = ExtranSystem.SaveAs(dateiname);
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.Default;
                }
            }

            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                return false;
            }
            return success;
        }

        /// <summary>
        /// Saves the model database in place. While a dialog with an empty object name is open,
        /// saving is refused with a message and the database is not written.
        /// </summary>
        public bool SaveDB()
        {
            if (fensterliste != null && fensterListe.ContainsObjektdialogeWithEmptyNames())
            {
                MessageBox.Show(Properties.Resources.DasProjektKannNichtGespeichertWerdenDaNochObjektdialogeOhneNamen);
                return true;
            }

            var success = true;

            // Picks which menu path the message text names, depending on whether the HE7 menu is
            // enabled in the settings.
            string pfad = ((Manager.Einstellungen.Eingaben.HE7Menue == true) ? Evdania.HE_Editor.Core.Properties.Resources.PfadExtrasMeldungen : Evdania.HE_Editor.Core.Properties.Resources.PfadAnalyseFehlerUndWarn);

            try
            {
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.WaitCursor;
                }
                
                success = ExtranSystem.SaveModelDatabase();
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.Default;
                }

                if (success)
                {
                    MessageBox.Show(String.Format(Evdania.HE_Editor.Core.Properties.Resources.FehlerBeimSpeichern, pfad), Evdania.HE_Editor.Core.Properties.Resources.FehlerSpeichern, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.Default;
                }
                // EvdaniaDatabaseException is shown but not logged; other exceptions are logged
                // and shown.
                if (!(ex is EvdaniaDatabaseException))
                {
                Logger.Log.Message(ex);
                }           
                MessageBox.Show(ex.Message, Evdania.HE_Editor.Core.Properties.Resources.FehlerSpeichern, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return success;
            }
            return success;
        }

        /// <summary>
        /// Recomputes the full volume of each storage structure from its depth, full-level height
        /// minus bottom height; 105.0 and 102.5 give a depth of 2.5 passed to the volume function.
        /// Structures with double.MaxValue in either height are skipped, and a failure for one
        /// structure leaves it unchanged without stopping the loop.
        /// </summary>
        void BerechneVolumenVollfuellungSpeicherbauwerke()
        {
            var simMgr = new ExtranSimulationManager { ExtranSystem = ExtranSystem };
            var speicherbauwerke = simMgr.ExtranSystem.GetList<SpeicherbauwerkDO>();
            foreach (var storage in speicherbauwerke)
            {
                if (storage.HoeheVollfuellung == double.MaxValue || storage.Sohlhoehe == double.MaxValue) continue;
                try
                {
                    storage.VolumenVollfuellung = simMgr.SpeicherschachtGetVolume(storage, storage.HoeheVollfuellung - storage.Sohlhoehe);
                }
                catch { }
            }
        }

        /// <summary>
        /// For each pipe, computes the operational roughness and then runs the simulation manager's
        /// pipe check; an error for one pipe does not stop the others.
        /// </summary>
        void BerechneQvoll()
        {
            ExtranSimulationManager simMgr = new ExtranSimulationManager();
            simMgr.ExtranSystem = ExtranSystem;
            var haltungen = simMgr.ExtranSystem.GetList<RohrDO>();

            foreach (RohrDO rohr in haltungen)
            {
                try
                {
                    rohr.CalcBetrieblichRauheit();
                    simMgr.CheckRohr(rohr);
                }
                catch { }
            }
        }

        /// <summary>
        /// Calls SetZValues on every edge; OpenDatabase runs it after loading an existing database.
        /// </summary>
        void HoehenFuerKantenSetzen()
        {
            ExtranSystem.GetList<KanteDO>().ForEach(k => k.SetZValues());
        }

        /// <summary>
        /// Refreshes repository information of each rain raster; an error shows a message with the
        /// raster's name and the loop continues.
        /// </summary>
        void UpdateRegenrasterRepositoryInfo()
        {
            foreach (RegenrasterDO raster in ExtranSystem.GetList<RegenrasterDO>())
            {
                try
                {
                    raster.GetRepositoryInfo(null, null, false);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(raster.Name + ": " + ex.Message);
                }
            }
        }
        

        /// <summary>
        /// Replaces the open database. The current one is closed, then a fresh system configured
        /// for the current mode creates (neu) or loads the file. An existing file may first be
        /// converted from Firebird, then loaded; derived values are refreshed and duplicate ids
        /// reported. Licence checks may close it again and give false. Any exception resets
        /// everything and gives false; on success the system is initialised and true is returned.
        /// </summary>
        public bool OpenDatabase(string dateiname, bool neu)
        {
            // CloseDatabase may ask whether to save the current changes.
            if (ExtranSystem != null)
            {
                CloseDatabase();
            }

            if (MainWindow != null)
            {
                MainWindow.Cursor = Cursors.WaitCursor;
            }

            ExtranSystem = new ExtranSystem();
            ExtranSystem.IsFogPro = IsFogPro;
            ((ExtranSystem)ExtranSystem).RohrFullCalculator = new RohrFullCalculator();
            ExtranSystem.IsGips = IsAcad;
            ExtranSystem.IsFogPro = IsFogPro;
            try
            {
                if (neu)
                {
                    // A new database skips all the repair and recompute steps that follow a load.
                    this.ExtranSystem.NewModelDatabase(dateiname, "", true);
                }
                else
                {
                    string extension = Path.GetExtension(dateiname);
                    // The token from FlaecheDO is held for the whole load and released when the
                    // using block ends, also when loading throws.
                    using (FlaecheDO.GetInterruptHaltungsberechnungToken())
                    {
                        ExtranSystem.ModelDatabase.WithLock = true;
                        bool done = true;
                        // With Firebird as default database type the file is first upgraded to
                        // SQLite. A failed upgrade throws a database exception with an empty
                        // message; the catch below neither logs it nor shows a box, because empty
                        // messages are skipped.
                        if (DirectDatabase.DefaultDbManagerType == EnumDbManagerType.Firebird)
                        {
                            done = ExtranSystem.UpdateToSqliteIfFirebird(dateiname, true, true, true);
                        }
                        if (!done)
                        {
                            throw new EvdaniaDatabaseException("");
                        }
                        // If the given file is missing but one with the same name and .idbm
                        // extension exists, that one is loaded; a missing model.idb with a present
                        // model.idbm loads model.idbm.
                        if (!File.Exists(dateiname) && File.Exists(Path.ChangeExtension(dateiname, ".idbm")))
                        {
                            dateiname = Path.ChangeExtension(dateiname, ".idbm");
                        }

                        ExtranSystem.LoadModelDatabase(dateiname, true, true);
                    }

                    // Structures without a second geometry get it built once after loading.
                    ExtranSystem.GetList<BauwerkDO>(bw => bw.Geometry2 == null).ForEach(bw => bw.UpdateGeometry());
                    UpdateRegenrasterRepositoryInfo();
                    // extension was read before the .idbm substitution above, so a file reached
                    // through that substitution still counts as not .idbm and gets the
                    // recomputation.
                    if (ExtranSystem.DbHasBeenConverted || extension != ".idbm")
                    {
                        BerechneQvoll();
                        BerechneVolumenVollfuellungSpeicherbauwerke();
                    }

                    // The database is kept open even with duplicate ids; the user is only warned
                    // and the message is logged.
                    if (ExtranSystem.AnzahlDoppelteId > 0)
                    {
                        Logger.Log.Message(Properties.Resources.FehlerhafteDB_SpeichernUnter);
                        MessageBox.Show(Properties.Resources.FehlerhafteDB_SpeichernUnter, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    this.HoehenFuerKantenSetzen();
                }

                // Both checks close the project themselves on failure, and the licence check is
                // skipped when the demo check already failed; only the cursor is reset here.
                if (!CheckDemolimit() || !CheckBerechnungsLizenz())
                {
                    if (MainWindow != null)
                    {
                        MainWindow.Cursor = Cursors.Default;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                if (MainWindow != null)
                {
                    MainWindow.Cursor = Cursors.Default;
                }

                if (!(ex is EvdaniaDatabaseException))
                {
                Logger.Log.Message(ex);
                }
                var msg = ex.Message;
                // A locked SQLite file is reported with the resource text for that case instead of
                // the raw message.
                if (msg.Contains("database is locked"))
                    msg = Properties.Resources.SQLiteExceptionMessage;
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
                dateiname = "";

                // Releases the lock taken through WithLock and closes the connection before the
                // system is dropped.
                if (ExtranSystem.ModelDatabase != null)
                {
                    ExtranSystem.ModelDatabase.ReleaseLock();
                    if (ExtranSystem.ModelDatabase.IsOpen)
                    {
                        ExtranSystem.ModelDatabase.Close();
                    }
                }

                ExtranSystem = null;

                if (MainWindow != null)
                {
                    // Lets the main window disable controls that need an open database, since
                    // ExtranSystem is null again.
                    MainWindow.SetUserControlsEnabledState();
                }

                return false;
            }

            // The working directory becomes the database folder, so relative paths resolved later
            // start there.
            if (!string.IsNullOrEmpty(dateiname))
            {
                string currentDirectory = Path.GetDirectoryName(dateiname);
                if (!string.IsNullOrEmpty(currentDirectory))
                {
                    System.Environment.CurrentDirectory = currentDirectory;
                }
            }
            SetWindowTitel(dateiname);

            InitializeExtranSystem();

            // Renames duplicate group names right after loading; see KeepGroupNamesUnique.
            KeepGroupNamesUnique();

            if (MainWindow != null)
            {
                MainWindow.UpdateLastUsedFiles(dateiname);
                MainWindow.SetLastFiles();
            }

            if (MainWindow != null)
            {
                MainWindow.Cursor = Cursors.Default;
                MainWindow.SetUserControlsEnabledState();
            }

            RaiseProjectStatusChangedEventHandler();

            // Subscribed last, so entities created while loading and initialising do not reach the
            // handler; each open subscribes once on its own new system.
            ExtranSystem.AddingEntity += (o, i) => { ExtranSystemOnAddingEntity(i); };

            return true;
        }

        /// <summary>
        /// Drops all contexts and registers the longitudinal section context only in plain editor
        /// mode; Gips and FogPro get no context for that type.
        /// </summary>
        private void InitializeViewModelContexts(EvdaniaSystem system)
        {
            _viewModelContexts.Clear();
            if (!ExtranSystem.IsGips && !ExtranSystem.IsFogPro)
            {
                AddAdditionalViewModelContext(typeof(GipsLaengsschnittDO), new LaengsschnittContext
                {
                    LaengsschnittResultManager = new HeEditorLaengsschnittResultManager(),
                    EditorManager = this
                });
            }
        }

        /// <summary>
        /// Sets or replaces the context for a type. InitializeExtranSystem clears all contexts, so
        /// a context added before a database is opened is lost and must be added afterwards.
        /// </summary>
        public void AddAdditionalViewModelContext(Type forType, object context)
        {
            _viewModelContexts[forType] = context;
        }

        /// <summary>
        /// Gives the system the callbacks it uses to open dialogs, tables, help and enum lists, so
        /// data-layer code shows UI through this class. Then it refreshes the main window and tree,
        /// loads the longitudinal section project settings and rebuilds the view model contexts.
        /// Does nothing when no system is open.
        /// </summary>
        public void InitializeExtranSystem()
        {
            if (ExtranSystem != null)
            {
                ExtranSystem.GetObjectDialogFunction = new EvdaniaSystem.GetDialogFunction(GetObjektDialog);
                ExtranSystem.ShowFormObjektDialogFunction = new EvdaniaSystem.ShowFormObjectFunction(ShowFormObjektDialog);
                ExtranSystem.ShowObjectDialogFunction = new EvdaniaSystem.ShowFunction(ShowObjectDialog);
                ExtranSystem.ShowObjectTableFunction = new EvdaniaSystem.ShowTableFunction(ShowObjectTable);
                ExtranSystem.ShowObjectTableSelectFunction =
                    new EvdaniaSystem.ShowTableSelectFunction(ShowObjectSelectTable);
                ExtranSystem.ShowObjectModalDialogFunction = new EvdaniaSystem.ShowModalFunction(ShowModalObjectDialog);
                ExtranSystem.ShowObjectTableHelpFunction = new EvdaniaSystem.ShowFunction(ShowObjectTableHelp);
                ExtranSystem.GetEnumListeFunction = GetEnumListeFunction;
                if (NetzansichtOwner != null)
                {
                    // The view getter is wired only when a net view owner exists.
                    ExtranSystem.GetView = new EvdaniaSystem.GetViewFunction(NetzansichtOwner.GetView);
                }

                if (MainWindow != null)
                {
                    MainWindow.UpdateDatabaseAnsicht(true);
                }

                if (EditorTreeView != null)
                {
                    HelperClassDialog.InitTreeViewTabellen(ExtranSystem, EditorTreeView, false);
                }

                // Only the first project settings file entry is used.
                var prefEinstellg = ExtranSystem.GetList(typeof(ProjektEinstellgDateiDO).Name).FirstOrDefault();
                if (prefEinstellg != null)
                {
                    if (prefEinstellg is ProjektEinstellgDateiDO einstellgDatei)
                    {
                        relPathLaengsschnittdatei = einstellgDatei.Speicherort;
                        string absPfad = relPathLaengsschnittdatei;
                        // A stored relative path is made absolute against the database's location
                        // when the database has a directory; otherwise the path is checked as
                        // stored.
                        if (ExtranSystem != null && !string.IsNullOrEmpty(ExtranSystem.ModelDatabase.DatabaseDirectory))
                        {
                            absPfad = DataOutsideOfDb.GetFilePathAbsolut(einstellgDatei.Speicherort, ExtranSystem);
                        }
                        if (File.Exists(absPfad))
                        {
                            Exception exception;
                            // A load error is only logged; projEinstellgLaengsschnitt then holds
                            // whatever the loader put into the out parameter.
                            Projekteinstellung.LoadFromFile(absPfad, out projEinstellgLaengsschnitt, out exception);
                            if (exception != null)
                            {
                                Logger.Log.Message(exception);
                            }
                        }
                    }
                }

                InitializeViewModelContexts(ExtranSystem);
            }
        }

        /// <summary>
        /// Closes only when a model database is loaded; with nothing open the call does nothing.
        /// </summary>
        public void CloseDatabaseIfOpen()
        {
            if (ExtranSystem != null && ExtranSystem.ModelDatabase != null && ExtranSystem.ModelDatabaseLoaded)
            {
                CloseDatabase();
            }
        }

        public void CloseDatabase()
        {
            CloseDatabase(false);
        }

        /// <summary>
        /// Closes all windows first; if the window list reports it could not, the database stays
        /// open and nothing else happens. Then it suspends the view's property change events, asks
        /// to save unless withoutSaving, releases the lock, closes and clears the system, raises
        /// the status event and resets tree, title and view. An open system is required.
        /// </summary>
        public void CloseDatabase(bool withoutSaving)
        {
            if (fensterliste != null)
            {
                if (!fensterListe.CloseAllWindows(false))
                {
                    return;
                }
            }

            if (MainWindow is IFrmEditorMain_Ext)
            {
                DockPageManager.CloseAllTabPages(MainWindow as IFrmEditorMain_Ext);
            }

            (NetzansichtOwner?.GetView() as IEditorView)?.SuspendPropertyChanged();

            if (!withoutSaving)
            {
                // closing is false, so the question offers only Yes and No and the user cannot
                // abort the close here.
                HandleChangedDB(false);
            }
            ExtranSystem.ReleaseDatabaseLock();
            ExtranSystem.Close();
            ExtranSystem = null;

            RaiseProjectStatusChangedEventHandler();

            if (EditorTreeView != null)
            {
                EditorTreeView.Nodes.Clear();
            }

            SetWindowTitel(string.Empty);

            if (NetzansichtOwner != null)
            {
                NetzansichtOwner.ResetNetzansicht();
            }
        }

        /// <summary>
        /// Setzt den Text des ChildForms-Fensters
        /// </summary>
        /// <param name="strDateiName"></param>
        public void SetWindowTitel(string strDateiName)
        {
            // Does nothing without a main window.
            if (MainWindow == null)
                return;

            string title = GetWindowTitel(strDateiName);
            MainWindow.Text = title;            
        }

        /// <summary>
        /// Title is the product resource, the licence note, the version and the file part, in that
        /// order. An empty name adds no file part. School and test licences show only the file
        /// name, others the full path, each after " - ". The version is added only in internal
        /// builds. A test licence and a path ending in model.idbm give a file part of " -
        /// model.idbm".
        /// </summary>
        public string GetWindowTitel(string strDateiName)
        {
            string datei = "";
            if (string.IsNullOrEmpty(strDateiName))
            {
                datei = strDateiName;
            }
            else if (Evdania.ProgramManagement.LizenzManager.Instance.IsSchullizenz || Evdania.ProgramManagement.LizenzManager.Instance.IsPrueflizenz)
            {
                datei = " - " + Path.GetFileName(strDateiName);
            }
            else
            {
                datei = " - " + strDateiName;
            }

            string version = string.Empty;
            if (HelperClassBase.HE7intern())
            {
                version = $" {Evdania.Gui.Controls.HelperClassGeneral.ProductVersion}";
            }

            return GetWindowTitle(version, datei);
        }

        private string GetWindowTitle(string version, string strDatei)
        {
            return $"{Evdania.HE_Editor.Core.Properties.Resources.HE_Editor}{GetHinweisLizenzSpezielleZwecke()}{version}{strDatei}";
        }

        private string GetHinweisLizenzSpezielleZwecke()
        {
            // A test licence is checked before a school licence, so only one note appears.
            if (Evdania.ProgramManagement.LizenzManager.Instance.IsPrueflizenz)
            {
                return " " + Evdania.HE_Editor.Core.Properties.Resources.Prueflizenz;
            }
            if (Evdania.ProgramManagement.LizenzManager.Instance.IsSchullizenz)
            {
                return " " + Evdania.HE_Editor.Core.Properties.Resources.Schullizenz;
            }
            return string.Empty;
        }

        /// <summary>
        /// Fragt bei geänderter DB nach dem Speichern. 
        /// Gibt true bei Cancel zurück, ansonsten das Ergebnis des Speicherns.
        /// </summary>
        /// <param name="closing">bietet zusätzlich Abbrechen an</param>
        /// <returns>true bei Cancel, ansonsten ob gespeichert wurde</returns>
        public bool HandleChangedDB(bool closing)
        {
            // Without changes nothing is asked and false is returned; answering No also returns
            // false.
            bool saving = false;
            if (ExtranSystem.ModelDatabase.HasChanged)
            {
                DialogResult dlg;
                if (closing)
                {
                    dlg = MessageBox.Show(string.Format(Evdania.HE_Editor.Core.Properties.Resources.FrageGeaenderteDBspeichern, ExtranSystem.ModelDatabase.DatabaseName), Evdania.HE_Editor.Core.Properties.Resources.FrageSpeichernTitel, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                else
                {
                    dlg = MessageBox.Show(string.Format(Evdania.HE_Editor.Core.Properties.Resources.FrageGeaenderteDBspeichern, ExtranSystem.ModelDatabase.DatabaseName), Evdania.HE_Editor.Core.Properties.Resources.FrageSpeichernTitel, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
                if (dlg == DialogResult.Yes)
                {
                    saving = SaveDB();
                }
                else if (dlg == DialogResult.Cancel)
                {
                    return true;
                }
            }
            return saving;
        }

        /// <summary>
        /// Applies only to demo licences. An expired demo closes the database and fails. A model
        /// with more edges than the demo limit shows the limit and closes the project: through the
        /// Gips manager without saving in Gips mode, otherwise through CloseDatabase, which may ask
        /// to save.
        /// </summary>
        public bool CheckDemolimit()
        {
            if (Evdania.ProgramManagement.LizenzManager.Instance.IsDemo)
            {
                // Wir meckern an, wenn die Demo abgelaufen ist
                if (Evdania.ProgramManagement.LizenzManager.Instance.IsDemoExpired)
                {
                    CloseDatabase();
                    MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.DemoAbgelaufen);
                    return false;
                }

                // Wir meckern auch, wenn ein vom DB-Hersteller vorgegebene Limit überschritten wird
                if (Evdania.ProgramManagement.LizenzManager.Instance.IsDemoLimitExceeded(
                    ExtranSystem.GetList<KanteDO>().Count))
                {
                    MessageBox.Show(string.Format(Evdania.HE_Editor.Core.Properties.Resources.DemoLimit, Evdania.ProgramManagement.LizenzManager.DEMOLIMIT), string.Empty);
                    if (IsAcad && NetzansichtOwner is IGipsManager gipsManager)
                    {
                        gipsManager.CloseProjectWithoutSaving();
                    }
                    else
                    {
                        CloseDatabase();
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gips mode always passes. A non-demo calculation licence shows its message, closes the
        /// database and fails.
        /// </summary>
        public bool CheckBerechnungsLizenz()
        {
            if (IsAcad)
            {
                return true;
            }
            if (!Evdania.ProgramManagement.LizenzManager.Instance.IsDemo && Evdania.ProgramManagement.LizenzManager.Instance.IsBerechnungsLizenz)
            {
                MessageBox.Show(Evdania.ProgramManagement.LizenzManager.Instance.BerechnungsLizenzMeldungText, string.Empty);
                CloseDatabase();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes four editor input settings to an IConfigurable object. Flags that have a
        /// Specified companion count as false while unspecified, so a settings file without them
        /// gives false; the snow melt flag is passed as stored. A non-configurable object or null
        /// is only logged.
        /// </summary>
        private void FillSettings(object obj, EditorEinstellungen einstellungen)
        {
            if (obj != null)
            {
                IConfigurable configurable = obj as IConfigurable;
                if (configurable != null)
                {
                    EditorEinstellungenEingaben eingaben = Einstellungen.Eingaben;
                    // Nothing is set when the settings have no input section.
                    if (eingaben != null)
                    {
                        configurable.SetSetting("ShowErweiterungen", eingaben.ErweiterungenEinblendenSpecified ? eingaben.ErweiterungenEinblenden : false);
                        configurable.SetSetting("HystemExperte", eingaben.HystemExpertenModusAbflussparameterSpecified ? eingaben.HystemExpertenModusAbflussparameter : false);
                        configurable.SetSetting("ExtranExperte", eingaben.ExtranExpertenModusSpecified ? eingaben.ExtranExpertenModus : false);
                        configurable.SetSetting("Schneeschmelze", eingaben.schneeschmelzeEnabled);
                    }
                }
                else
                {
                    Logger.Log.Message(obj.ToString() + "(" + obj.GetType().Name + ") implementiert nicht interface IConfigurable");
                }
            }
            else
            {
                Logger.Log.Message("Methode mit null aufgerufen");
            }
        }

        /// <summary>
        /// Stellt sicher, dass alle Gruppennamen verschieden sind.
        /// </summary>
        private void KeepGroupNamesUnique()
        {
            List<GruppeDO> all = ExtranSystem.GetList<GruppeDO>();
            Dictionary<string, int> nameCount = new Dictionary<string, int>();    //für Nicht-Metagruppen
            Dictionary<string, int> nameCountMeta = new Dictionary<string, int>();    //für Metagruppen
            int count = all.Count;
            List<string> allNames = new List<string>();    //für Nicht-Metagruppen
            List<string> allNamesMeta = new List<string>();    //für Metagruppen
            // A null IstMetagruppe counts as a normal group.
            List<bool?> allMetas = new List<bool?>();
            for (int i = 0; i < count; i++)
            {
                allNames.Add(all[i].Name);
                allMetas.Add(all[i].IstMetagruppe);
            }

            for (int i = 0; i < count; i++)
            {
                //Nicht-Metagruppe:
                if (!allMetas[i].GetValueOrDefault())
                {
                    if (!nameCount.ContainsKey(all[i].Name))
                    {
                        nameCount.Add(all[i].Name, 1);
                    }
                    else
                    {
                        nameCount[all[i].Name]++;
                        int count1 = nameCount[all[i].Name];
                        while (true)
                        {
                            // The name list is rebuilt on every attempt, so names changed earlier
                            // in this loop are seen; it spans groups of both kinds.
                            allNames.Clear();
                            for (int j = 0; j < count; j++)
                            {
                                allNames.Add(all[j].Name);
                            }
                            string newName = allNames[i] + "_" + count1.ToString();
                            if (!allNames.Contains(newName))
                            {
                                all[i].Name = newName;
                                break;
                            }
                            count1++;
                        }
                    }
                }
                //Metagruppe:
                else
                {
                    if (allMetas[i].GetValueOrDefault())
                    {
                        if (!nameCountMeta.ContainsKey(all[i].Name))
                        {
                            nameCountMeta.Add(all[i].Name, 1);
                        }
                        else
                        {
                            nameCountMeta[all[i].Name]++;
                            int count2 = nameCountMeta[all[i].Name];
                            while (true)
                            {
                                allNamesMeta.Clear();
                                for (int j = 0; j < count; j++)
                                {
                                    allNamesMeta.Add(all[j].Name);
                                }
                                string newName = allNamesMeta[i] + "_" + count2.ToString();
                                if (!allNamesMeta.Contains(newName))
                                {
                                    all[i].Name = newName;
                                    break;
                                }
                                count2++;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Available only in Gips mode with a Gips manager as view owner; otherwise it throws
        /// NotSupportedException.
        /// </summary>
        public Dictionary<string, string> GipsContentDict(Gips7Classes objekttyp, string ContentType)
        {
            if (IsAcad && NetzansichtOwner is IGipsManager gipsManager)
            {
                return gipsManager.GetContentDict(objekttyp, ContentType);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// After the sub-catchment table closes, every sub-catchment updates its pipes; other table
        /// types do nothing.
        /// </summary>
        public void FrmTabellendialog_FormClosed(Type objektTyp)
        {
            if (objektTyp == typeof(TeileinzugsgebietDO))
            {
                ExtranSystem.GetList<TeileinzugsgebietDO>().ForEach(ent => ent.UpdateHaltungen());
            }
        }

        public void FrmTabellendialog_Load(Type objektTyp)
        {
        }

        /// <summary>
        /// Applies the manager icon when one is set and returns the dialog result; the form is not
        /// disposed here, so callers dispose it.
        /// </summary>
        public DialogResult ShowModalDialog(Form form)
        {
            if (Icon != null)
            {
                form.Icon = Icon;
            }
            return form.ShowDialog();
        }

        /// <summary>
        /// Modeless window for one cell of a rain raster, given as (row, column) indices;
        /// ShowGanglinie runs before the window is shown.
        /// </summary>
        public void ShowRasterzellenDialog((int indexY, int indexX) cellIndices, RegenrasterDO regenraster)
        {
            FrmRasterzellenAuswahl frmRasterzellenAuswahl = new FrmRasterzellenAuswahl();
            frmRasterzellenAuswahl.CellIndices = cellIndices;
            frmRasterzellenAuswahl.Raster = regenraster;
            frmRasterzellenAuswahl.ShowGanglinie();
            frmRasterzellenAuswahl.Show();
        }

        /// <summary>
        /// Gibt einen Tooltip-string für ein Objekt zurück, welches sich anhand einer übergebenen id aus der Datenbank ermitteln lässt.
        /// </summary>
        /// <param name="id">repräsentiert die id eines Objektes in der Datenbank.</param>
        /// <returns>Gibt je nach Objekt-Typ entweder einen LinkTooltip, NodeTooltip, EelTooltip, AgTooltip
        /// oder RbwTooltip zurück. Ist das gefundene Objekt nicht von diesen Typen gibt die Methode einen 
        /// leeren String zurück.</returns>
        public string GetTooltip(int id)
        {
            // Needs an open system. Types are tested in order; an unknown id or an object of no
            // listed type gives the empty string.
            EvdaniaObjektDO obj = ExtranSystem.GetById(id) as EvdaniaObjektDO;
            if (obj is KanteDO)
            {
                return TooltipProvider.LinkTooltip(obj as KanteDO, katalog);
            }
            else if (obj is KnotenDO)
            {
                return TooltipProvider.NodeTooltip(obj as KnotenDO, katalog);
            }
            else if (obj is EinzeleinleiterDO)
            {
                return TooltipProvider.EelTooltip(obj as EinzeleinleiterDO, katalog);
            }
            else if (obj is AussengebietDO)
            {
                return TooltipProvider.AgTooltip(obj as AussengebietDO, katalog);
            }
            RegenwasserbehandlungDO rbw = obj as RegenwasserbehandlungDO;
            if (rbw != null)
            {
                return TooltipProvider.RbwTooltip(rbw, katalog);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a longitudinal section view docked in the main window from the given definition,
        /// with the model file as source and the height reference of the system.
        /// LaengsschnittMethods below serves its panning and export requests. Needs an open system
        /// and a net view owner.
        /// </summary>
        public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefinition)
        {
            var launcher = new LaengsschnittLauncher(laengsschnittDefinition, ExtranSystem,
                NetzansichtOwner.GetView() as IEvdaniaLaengsschnittNetzansicht);
            var uc = new UcShowLaengsschnitt(MainWindow as IDockPageContainer, launcher, new FileInfo(ExtranSystem.ModelDatabase.DatabaseName), "HE-Modell")
            {
                ExtensionMethods =
                    new LaengsschnittMethods(ExtranSystem, NetzansichtOwner),
                HBS = (ExtranSystem as ExtranSystem).HoehenbezugssystemNeu
            };

            uc.PlaceUserControl();
        }

        public void ShowHelpOnEnumerations(Type type)
        {
            try
            {
                var frmHilfeEnumerations = new FrmHilfeEnumerations(type);
                frmHilfeEnumerations.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Brackets the import with start and end notifications on the given system, then rebuilds
        /// the table tree with refresh when a tree view exists.
        /// </summary>
        public void DoGisDatenuebernahme(ExtranSystem extranSystem, Icon icon, IFeatureSet featureSet, string kommentar, Type type = null)
        {
            extranSystem.NotifyImportStartet();
            ActionGISDatenuebernahme.DoGisDatenuebernahme(extranSystem, icon, featureSet, type);
            extranSystem.NotifyImportBeendet(false);
            if (EditorTreeView != null)
            {
                HelperClassDialog.InitTreeViewTabellen(ExtranSystem, EditorTreeView, true);
            }
        }

        /// <summary>
        /// Opens the automatic area assignment window modally. On OK it runs the assignment command
        /// with the chosen options, creates the assignments and shows statistics; Cancel does
        /// nothing.
        /// </summary>
        public void FlaechenAutomZuweisen(EFlaechenZuweisenTyp typ = EFlaechenZuweisenTyp.Flaeche, PropertyChangedEventHandler proptertyChangedEventHandler = null)
        {
            ExtranSystem extranSystem = ExtranSystem as ExtranSystem;
            var wndFlaechenAutomZuordnen = new WndFlaechenAutomZuordnen();
            wndFlaechenAutomZuordnen.ViewModel.Gruppen = extranSystem.GetList(typeof(GruppeDO).Name);
            // A blank group is added to the choice; only a chosen group with a non-null name is
            // passed on, otherwise null.
            wndFlaechenAutomZuordnen.ViewModel.Gruppen.Add(new GruppeDO());
            wndFlaechenAutomZuordnen.ViewModel.FlaecheOrFlurstueck = typ == EFlaechenZuweisenTyp.Flaeche;
            wndFlaechenAutomZuordnen.Icon = this.IconImageSource;
            if (wndFlaechenAutomZuordnen.ShowDialog() == true)
            {
                CmdFlaecheAutomZuordnung cmdFlaecheAutomZuordnung =
                    new CmdFlaecheAutomZuordnung(extranSystem,
                        wndFlaechenAutomZuordnen.ViewModel.AssignWithinDistance,
                        proptertyChangedEventHandler);

                cmdFlaecheAutomZuordnung.SetZuweisungsOptionen(wndFlaechenAutomZuordnen.ViewModel.MischwasserZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.SchmutzwasserZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.RegenwasserZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.GebaeudeZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.GruenflaechenZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.StrassenZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.GewaesserZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.FlurstueckeZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.FlaechenBefGradZuweisen,
                    wndFlaechenAutomZuordnen.ViewModel.NurUnzugeordnete,
                    wndFlaechenAutomZuordnen.ViewModel.TransportHaltungenIgnorieren,
                    wndFlaechenAutomZuordnen.ViewModel.Gruppe?.Name != null
                        ? wndFlaechenAutomZuordnen.ViewModel.Gruppe as GruppeDO
                        : null);

                cmdFlaecheAutomZuordnung.CreateAssignments();
                cmdFlaecheAutomZuordnung.ShowStatistics();
            }
        }

        /// <summary>
        /// Reads and writes the main window's cursor directly, so MainWindow must be set.
        /// </summary>
        public Cursor Cursor
        {
            get => MainWindow.Cursor;
            set => MainWindow.Cursor = value;
        }

        /// <summary>
        /// Each read returns a new picker.
        /// </summary>
        public IPickCoordinates CoordinatePicker => new CoordinatePicker();

        /// <summary>
        /// Only the Abflusskonzentrationsparameter assistant is handled; other types do nothing.
        /// The form is disposed after its modal run.
        /// </summary>
        public void ShowModalAssistDialog(EAssistantType assisantType)
        {
            if (assisantType == EAssistantType.Abflusskonzentrationsparameter)
            {
                using (var dialog = new FrmAbflussKonzParameterAssistent(this.ExtranSystem))
                {
                    dialog.ShowDialog();
                }
            }
        }

        public async Task PickElement(BusinessEntity entity, string propertyName, IViewModelForFensterliste parentWindow)
        {
            await HelperClassDialog.PickElement(entity, propertyName, parentWindow);
        }

        /// <summary>
        /// Copies nothing when no image can be drawn.
        /// </summary>
        public void CopyCrossSectionToClipboard(KanteProfilDO kanteProfil)
        {
            Bitmap image = GetProfilImage(kanteProfil);
            if (image != null)
            {
                System.Windows.Forms.Clipboard.SetImage(image);
            }
        }

        /// <summary>
        /// Returns null for a null profile or when drawing throws. Otherwise the image shows the
        /// cross section polygon, marked as open or closed, with the profile code and the height
        /// and width in millimetres.
        /// </summary>
        public Bitmap GetProfilImage(KanteProfilDO kanteProfil)
        {
            try
            {
                if (kanteProfil == null)
                {
                    return null;
                }

                var crossSectionPoints = SchachtSchnittProfileHelper.GetCrossSectionPolygon(kanteProfil);

                bool istOffenesProfil = kanteProfil.IsOpenCrossSection();

                return ProfileHelper.CrossSectionImage(kanteProfil.Profiltyp, crossSectionPoints, istOffenesProfil,
                    ProfileHelper.Kuerzel((int)kanteProfil.Profiltyp), kanteProfil.GetProfilHoeheMM().ToString(),
                    kanteProfil.GetProfilBreiteMM().ToString(), true);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Modal curve window for a pipe; the structure variant below opens modelessly.
        /// </summary>
        public void ShowKennlinie(RohrDO rohr)
        {
            var kennlinie = new FrmKennlinie(rohr);
            kennlinie.Icon = Icon;
            kennlinie.ShowDialog();
        }

        public void ShowSonderbauwerkKennlinie(KanteDO kante)
        {
            var frm = new FrmKennlinieSonderbauwerke(kante);
            frm.Icon = Icon;
            frm.Show();
        }

        /// <summary>
        /// Each read returns a new helper.
        /// </summary>
        public IGruppenDialogHelper GruppenDialogHelper => new GruppenDialogHelper();

        #region Interface implementations
        /// <summary>
        /// Null when the view does not support coloring.
        /// </summary>
        public INetzansichtEinfaerben NetzansichtEinfaerben => NetzansichtOwner.GetView() as INetzansichtEinfaerben;

        /// <summary>
        /// Null unless the view owner is a Gips manager.
        /// </summary>
        public GipsMassstab GipsMassstab => (NetzansichtOwner as IGipsManager)?.GipsMassstab;

        public void DifferenzflaechenFlurstuecke(int idFlurstueck)
        {
            (NetzansichtOwner as IGipsManager)?.DifferenzflaechenFlurstuecke(idFlurstueck);
        }

        public PointCollection GetCrossSectionPolygon(KanteProfilDO kanteProfil)
        {
            return SchachtSchnittProfileHelper.GetCrossSectionPolygon(kanteProfil);
        }

        /// <summary>
        /// False when the view owner is not a Gips manager; the resource switcher is active during
        /// the call.
        /// </summary>
        public bool UserChangeGeometry(KanteDO haltung)
        {
            using (new ResourceSwitcherGips())
            {
                return (NetzansichtOwner as IGipsManager)?.UserChangeGeometry(haltung) ?? false;
            }
        }

        /// <summary>
        /// Null unless a Gips manager owns the view.
        /// </summary>
        public double? GetDHAndDHFromDEM(KnotenDO fuerSchacht)
        {
            double? value = null;
            using (new ResourceSwitcherGips())
            {
                if (NetzansichtOwner is IGipsManager gipsManager)
                {
                    value = gipsManager.GetDHAndDHFromDEM(fuerSchacht);
                }
            }

            return value;
        }

        /// <summary>
        /// Null unless a Gips manager owns the view; the resource switcher is active during the
        /// call.
        /// </summary>
        public double? DoGelaendehoehenInterpolation(KnotenDO fuerSchacht)
        {
            double? value = null;
            using (new ResourceSwitcherGips())
            {
                if (NetzansichtOwner is IGipsManager gipsManager)
                {
                    value = gipsManager.DoGelaendehoehenInterpolation(fuerSchacht);
                }
            }

            return value;
        }

        /// <summary>
        /// Modal conversion window for the given measured data.
        /// </summary>
        public void MessdatenUmwandlung(MessdatenDO messdaten)
        {
            new FrmUmwandlung() { Messdaten = messdaten }.ShowDialog();
        }

        /// <summary>
        /// Only structures and lines are handled; for other types the helper is created but not
        /// started.
        /// </summary>
        public void IsyTakePolyline(IsyAbwassertechnischeAnlageDO abw, IViewModelForFensterliste viewModel)
        {
            var frm = new Evdania.HE_Editor.Core.IsyLtg.IsyTakePolyline(viewModel);
            var bauwerk = abw as IsyBauwerkDO;
            if (bauwerk != null)
            {
                frm.Go(bauwerk);
            }
            else
            {
                var leitung = abw as IsyLeitungDO;
                if (leitung != null)
                {
                    frm.Go(leitung);
                }
            }
        }

        /// <summary>
        /// Starts taking a polyline for any area type implementing IFlaeche.
        /// </summary>
        public void TakePolyline<T>(T flaeche, IViewModelForFensterliste viewModel) where T : IFlaeche
        {
            var fl = new FlaecheTakePolyline<T>(viewModel);
            fl.Go(flaeche);
        }

        /// <summary>
        /// Needs a view that supports coloring, else nothing happens. The form reference is a local
        /// null, so each call creates a new assistant form.
        /// </summary>
        public void ShowAssistentFliesszeit()
        {
            if (!(ExtranSystem.GetView() is INetzansichtEinfaerben netzansicht))
            {
                return;
            }
            FrmLaengsteFliesszeitAssistent frm = null;
            ShowAssistent(ref frm, new object[] { ExtranSystem, netzansicht });
        }
        #endregion

        #endregion

        /// <summary>
        /// Callbacks the longitudinal section view uses to act on the net view: pan to an edge by
        /// name, export a picture of a path, and read cross sections. It keeps the system and owner
        /// passed at creation.
        /// </summary>
        private class LaengsschnittMethods : ILaengsschnittExtensionMethods
        {
            private readonly EvdaniaSystem _extranSystem;
            private readonly INetzansichtOwner _netzansicht;
            /// <summary>
            /// The export side length is the larger side of the padded selection times this factor,
            /// but at least MinimumExportExtentLength map units.
            /// </summary>
            private const double ExportContextZoomOutFactor = 1.6;
            private const double MinimumExportExtentLength = 300d;

            public LaengsschnittMethods(EvdaniaSystem extranSystem,
                INetzansichtOwner netzansicht)
            {
                _extranSystem = extranSystem;
                _netzansicht = netzansicht;
            }

            /// <summary>
            /// An unknown name or a view that is not an IEditorView does nothing; otherwise the
            /// view pans to the edge and selects only it among the links.
            /// </summary>
            public void PanToKante(string kante)
            {
                var haltung = _extranSystem.GetByName<KanteDO>(kante.ToString());
                if (haltung != null)
                {
                    if (_netzansicht.GetView() is IEditorView viewForm)
                    {
                        viewForm.PanToObj(haltung.Id);
                        viewForm.DeSelectAllLinksInNetzansicht();
                        viewForm.SelectObj(haltung.Id);
                    }
                }
            }

            /// <summary>
            /// Selects the named nodes and edges and grows an envelope over their geometries. The
            /// margin is 5 % of the larger side, at least 1; the square side is max(larger side ×
            /// 1.6, 300), centred on the envelope. 200 × 100 gives margin 10, 220 × 120, side 352;
            /// 50 × 20 gives side 300. Returns null without a suitable view or without any
            /// geometry.
            /// </summary>
            public async Task<Bitmap> ExportNetzansichtPfadBitmap(List<string> knoten, List<string> kanten)
            {
                var view = _netzansicht.GetView() as IEditorView;
                if (view == null)
                {
                    return null;
                }

                // The previous selection is cleared and not restored, so the exported path stays
                // selected afterwards.
                view.NetzansichtClearSelection();
                var envelope = new Envelope();
                foreach (var item in knoten)
                {
                    var node = this._extranSystem.GetByName<KnotenDO>(item);
                    if (node != null)
                    {
                        view.SelectObj(node.Id);
                        if (node.Geometry != null && !node.Geometry.IsEmpty)
                        {
                            envelope.ExpandToInclude(node.Geometry.EnvelopeInternal);
                        }
                    }
                }
                foreach (var item in kanten)
                {
                    var link = this._extranSystem.GetByName<KanteDO>(item);
                    if (link != null)
                    {
                        view.SelectObj(link.Id);
                        if (link.Geometry != null && !link.Geometry.IsEmpty)
                        {
                            envelope.ExpandToInclude(link.Geometry.EnvelopeInternal);
                        }
                    }
                }

                // IsNull holds when no node or edge had a non-empty geometry.
                if (envelope.IsNull)
                {
                    return null;
                }

                var envelopeMargin = Math.Max(Math.Max(envelope.Width, envelope.Height) * 0.05, 1);
                envelope.ExpandBy(envelopeMargin);

                var zoom = Math.Max(Math.Max(envelope.Width, envelope.Height) * ExportContextZoomOutFactor,
                    MinimumExportExtentLength);

                double centerX = (envelope.MinX + envelope.MaxX) / 2d;
                double centerY = (envelope.MinY + envelope.MaxY) / 2d;
                double halfZoom = zoom / 2d;

                // Replaces the padded envelope by a square of side zoom around its centre, so the
                // image has no distortion.
                envelope = new Envelope(centerX - halfZoom, centerX + halfZoom, centerY - halfZoom, centerY + halfZoom);

                // The old extent is cloned and restored in finally, so the user's view returns
                // even when rendering throws.
                var oldViewExtents = (DotSpatial.Data.Extent)view.ViewExtents.Clone();
                view.ViewExtents = new DotSpatial.Data.Extent(envelope.MinX, envelope.MinY, envelope.MaxX, envelope.MaxY);
                try
                {
                    // Renders an 837 by 837 pixel bitmap of the square extent, given from MinX and
                    // MaxY with its width and height.
                    return await view.GetBitmapAsync(837, 837, envelope.MinX, envelope.MaxY, envelope.Width, envelope.Height);
                }
                finally
                {
                    view.ViewExtents = oldViewExtents;
                }
            }

            /// <summary>
            /// Null when no profiled edge has this name.
            /// </summary>
            public PointCollection GetCrossSection(string kante)
            {
                var haltungProfil = _extranSystem.GetByName<KanteProfilDO>(kante);
                if (haltungProfil != null)
                {
                    return SchachtSchnittProfileHelper.GetCrossSectionPolygon(haltungProfil);
                }

                return null;
            }

            /// <summary>
            /// False for an unknown name; otherwise the profile's own open-section test.
            /// </summary>
            public bool IsOpenCrossSection(string kante)
            {
                var haltungProfil = _extranSystem.GetByName<KanteProfilDO>(kante);
                return haltungProfil != null && haltungProfil.IsOpenCrossSection();
            }
        }
    }
}
