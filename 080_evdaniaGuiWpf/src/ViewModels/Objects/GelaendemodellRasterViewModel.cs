using System;
using System.Drawing;
using System.CodeDom.Compiler;
using Microsoft.Win32;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
namespace evdania.Gui.Wpf.ViewModels.Objects {
    /// <summary>
    /// Bildet das Datenobjekt auf ein ViewModel ab. Diese Klasse und die Suffix-Partial-Class ist teil-Generiert.
    /// </summary>
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    partial class GelaendemodellRasterViewModel : ObjectsViewModelBase<GelaendemodellRasterDO> {
        #region Konstruktoren

        public GelaendemodellRasterViewModel(EvdaniaSystem system, GelaendemodellRasterDO evdaniaObjekt)
        : base(system, evdaniaObjekt) {
            HeaderConfiguration.ShowCommentField = false;
        }
        #endregion
        #region Überschreibungen
        
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            if(e.PropertyName == nameof(Path)) {
                OnPropertyChanged(nameof(CanShowRaster));
                ShowGelaendemodellCommand.NotifyCanExecuteChanged();
            }
        }
#pragma warning disable CS8602

        [RelayCommand]
        void PickPath() {
            var FolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            if(FolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                string Pfad = FolderDialog.SelectedPath;
                var RelPfad = _system.RelativePathToModelDB(Pfad);
                Path = RelPfad;
            }
        }
        [RelayCommand(CanExecute = nameof(CanShowRaster))]
        async Task ShowGelaendemodell() {
            var rasterView = EditorManager.NetzansichtOwner?.GetView() as IRasterView;
            if(rasterView == null)
                return;
            Cursor = Cursors.Wait;
            try {
                await rasterView.ShowGelaendemodellRaster(EvdaniaObjekt);
            }
            catch(Exception ex) {
                System.Windows.MessageBox.Show(ex.Message);
                Evdania.IO.Logger.Log.Message(ex);
            }
            finally {
                Cursor = Cursors.Arrow;
            }
        }
        public bool CanShowRaster {
            get {
                var rasterView = EditorManager.NetzansichtOwner?.GetView() as IRasterView;
                if(rasterView == null)
                    return false;
                try {
                    return rasterView.CanShowGelaendemodell(EvdaniaObjekt);
                }
                catch(Exception ex) {
                    Evdania.IO.Logger.Log.Message(ex);
                    return false;
                }
            }
        }
#pragma warning restore CS8602

        public override string HelpId => global::Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.GelaendemodellRasterDefinieren;
        #endregion

        public bool Active {
            get => EvdaniaObjekt.Active;
            set {
                if(EvdaniaObjekt.Active != value) {
                    NotifyPropertyChangeStarted(nameof(Active));
                    EvdaniaObjekt.Active = value;
                    OnPropertyChanged(nameof(Active));
                    NotifyPropertyChangeFinished(nameof(Active));
                }
            }
        }
        public string Path {
            get => EvdaniaObjekt.Path;
            set {
                if(EvdaniaObjekt.Path != value) {
                    NotifyPropertyChangeStarted(nameof(Path));
                    EvdaniaObjekt.Path = value;
                    OnPropertyChanged(nameof(Path));
                    NotifyPropertyChangeFinished(nameof(Path));
                }
            }
        }
        public string AbsPath => EvdaniaObjekt.AbsPath;

#region ModellObjektDO Eigenschaften

        /// <summary>
        /// Farbe des im Layer definierten Grafikbausteins des Modellobjekts. 
        /// Null entspricht ByLayer.
        /// </summary>
        public int? Color {
            get { return EvdaniaObjekt.Color; }
            set {
                if(!Nullable.Equals(EvdaniaObjekt.Color, value)) {
                    NotifyPropertyChangeStarted(nameof(Color));
                    EvdaniaObjekt.Color = value;
                    OnPropertyChanged(nameof(Color));
                    NotifyPropertyChangeFinished(nameof(Color));
                }
            }
        }

        /// <summary>
        /// Farbe des im Layer definierten Grafikbausteins des Modellobjekts. 
        /// Null entspricht ByLayer.
        /// </summary>
        public Color? DisplayColor
            => EvdaniaObjekt.DisplayColor;

        /// <summary>
        /// Farbe des im Layer definierten Grafikbausteins des Modellobjekts. 
        /// Null entspricht ByLayer; 0 ist ByBlock, was auch so behandelt wird.
        /// </summary>
        public short? ColorIndex {
            get { return EvdaniaObjekt.ColorIndex; }
            set {
                if(!Nullable.Equals(EvdaniaObjekt.ColorIndex, value)) {
                    NotifyPropertyChangeStarted(nameof(ColorIndex));
                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged(nameof(ColorIndex));
                    NotifyPropertyChangeFinished(nameof(ColorIndex));
                }
            }
        }

        /// <summary>
        /// Sichtbarkeit des im Layer definierten Grafikbausteins des Modellobjekts.
        /// </summary>
        public bool Visible {
            get { return EvdaniaObjekt.Visible; }
            set {
                if(EvdaniaObjekt.Visible!= value) {
                    NotifyPropertyChangeStarted(nameof(Visible));
                    EvdaniaObjekt.Visible = value;
                    OnPropertyChanged(nameof(Visible));
                    NotifyPropertyChangeFinished(nameof(Visible));
                }
            }
        }

        /// <summary>
        /// Name des Layers, dessen Eigenschaften für den 
        /// im Layer definierten Grafikbausteins verwendet werden.
        /// </summary>
        public string ColorLayerName {
            get { return EvdaniaObjekt.ColorLayerName; }
            set {
                if(EvdaniaObjekt.ColorLayerName != value) {
                    NotifyPropertyChangeStarted(nameof(ColorLayerName));
                    EvdaniaObjekt.ColorLayerName = value;
                    OnPropertyChanged(nameof(ColorLayerName));
                    NotifyPropertyChangeFinished(nameof(ColorLayerName));
                }
            }
        }

#endregion
#region EvdaniaObjektDO Eigenschaften

        /// <summary>
        /// Datum der letzten Änderung am Datensatz.
        /// </summary>
        public DateTime LastModified {
            get { return EvdaniaObjekt.LastModified; }
            set {
                if(EvdaniaObjekt.LastModified != value) {
                    NotifyPropertyChangeStarted(nameof(LastModified));
                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged(nameof(LastModified));
                    NotifyPropertyChangeFinished(nameof(LastModified));
                }
            }
        }

#endregion
#region BaseEntity Eigenschaften

        /// <summary>
        /// Statusinformation eines Datenobjekts, ob dieses neu angelegt wurde, ob Daten geändert wurden und ob das Datenobjekt zur Löschung vorgemerkt ist.
        /// </summary>
        public BaseEntity.ERecordState StateModelDB {
            get => EvdaniaObjekt.StateModelDB;
        }
        /// <summary>
        /// Liefert den Namen des Datenobjekts.
        /// </summary>
        public string Objektart => EvdaniaObjekt.Objektart;
        /// <summary>
        /// Ruft die Funktion auf, um vor dem Ändern der Daten festzustellen, ob alle anderen Verweisenden die Änderung akzeptieren.
        /// </summary>
        public AcceptPendingChangeHandler PendingChange {
            get => EvdaniaObjekt.PendingChange;
            set {
                if(EvdaniaObjekt.PendingChange != value) {
                    NotifyPropertyChangeStarted(nameof(PendingChange));
                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged(nameof(PendingChange));
                    NotifyPropertyChangeFinished(nameof(PendingChange));
                }
            }
        }

#endregion
    }
}
