using System;
using System.Drawing;
using System.CodeDom.Compiler;
using System.Windows;
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using Evdania.Gui.Forms;
namespace evdania.Gui.Wpf.ViewModels.Objects {
    /// <summary>
    /// Bildet das Datenobjekt auf ein ViewModel ab. Diese Klasse und die Suffix-Partial-Class ist teil-Generiert.
    /// </summary>
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    partial class GelaendeaenderungViewModel : ObjectsViewModelBase<GelaendeaenderungDO> {
        #region Konstruktoren

        public GelaendeaenderungViewModel(EvdaniaSystem system, GelaendeaenderungDO evdaniaObjekt)
        : base(system, evdaniaObjekt) {}
        #endregion
        #region Überschreibungen
        
        public override string HelpId => global::Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.GelaendeaenderungDefinieren;

        public string UnitHoehenaenderung => EvdaniaObjekt.Absolut ? _system.Hoehenbezugssystem : "m";
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            base.OnEntityPropertyChanged(sender, e);
            if(e.PropertyName == nameof(Absolut))
                OnPropertyChanged(nameof(UnitHoehenaenderung));
        }
        #endregion

        /// <summary>
        /// Höhenänderung
        /// </summary>
        public double Hoehenaenderung {
            get => EvdaniaObjekt.Hoehenaenderung;
            set {
                if(EvdaniaObjekt.Hoehenaenderung != value) {
                    NotifyPropertyChangeStarted(nameof(Hoehenaenderung));
                    EvdaniaObjekt.Hoehenaenderung = value;
                    OnPropertyChanged(nameof(Hoehenaenderung));
                    NotifyPropertyChangeFinished(nameof(Hoehenaenderung));
                }
            }
        }
        public bool Absolut {
            get => EvdaniaObjekt.Absolut;
            set {
                if(EvdaniaObjekt.Absolut != value) {
                    NotifyPropertyChangeStarted(nameof(Absolut));
                    EvdaniaObjekt.Absolut = value;
                    OnPropertyChanged(nameof(Absolut));
                    NotifyPropertyChangeFinished(nameof(Absolut));
                }
            }
        }
        /// <summary>
        /// geometrische Ausdehnung
        /// </summary>
        public MultiPolygon Geometry {
            get => EvdaniaObjekt.Geometry;
            set {
                if(EvdaniaObjekt.Geometry != value) {
                    NotifyPropertyChangeStarted(nameof(Geometry));
                    EvdaniaObjekt.Geometry = value;
                    OnPropertyChanged(nameof(Geometry));
                    NotifyPropertyChangeFinished(nameof(Geometry));
                }
            }
        }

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
