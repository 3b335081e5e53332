using System;
using System.Drawing;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
namespace evdania.Gui.Wpf.ViewModels.Objects {
    /// <summary>
    /// Bildet das Datenobjekt auf ein ViewModel ab. Diese Klasse und die Suffix-Partial-Class ist teil-Generiert.
    /// </summary>
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    partial class FremdwasserParameterViewModel : ObjectsViewModelBase<FremdwasserParameterDO> {
        #region Eigenschaften

        /// <summary>
        /// Objekt des Datenmodells, welches der, ViewModel repraesentiert.
        /// </summary>
        public FremdwasserParameterDO FremdwasserParameter => _evdaniaObjekt;
        #endregion
        #region Konstruktoren

        public FremdwasserParameterViewModel(EvdaniaSystem system, FremdwasserParameterDO parameter)
        : base(system, parameter) {   }
        #endregion
        #region Überschreibungen
        
        public override string HelpId => global::Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.Willkommen;
	
        #endregion
        			
        public string Abflussparameter {
            get => EvdaniaObjekt.Abflussparameter;
            set {
                if(EvdaniaObjekt.Abflussparameter != value) {
                    NotifyPropertyChangeStarted(nameof(Abflussparameter));
                    EvdaniaObjekt.Abflussparameter = value;
                    OnPropertyChanged(nameof(Abflussparameter));
                    NotifyPropertyChangeFinished(nameof(Abflussparameter));
                }
            }
        }
        public AbflussParameterDO AbflussparameterRef {
            get => EvdaniaObjekt.AbflussparameterRef;
            set {
                if(EvdaniaObjekt.AbflussparameterRef != value) {
                    NotifyPropertyChangeStarted(nameof(AbflussparameterRef));
                    EvdaniaObjekt.AbflussparameterRef = value;
                    OnPropertyChanged(nameof(AbflussparameterRef));
                    NotifyPropertyChangeFinished(nameof(AbflussparameterRef));
                }
            }
        }
        public string Regenschreiber {
            get => EvdaniaObjekt.Regenschreiber;
            set {
                if(EvdaniaObjekt.Regenschreiber != value) {
                    NotifyPropertyChangeStarted(nameof(Regenschreiber));
                    EvdaniaObjekt.Regenschreiber = value;
                    OnPropertyChanged(nameof(Regenschreiber));
                    NotifyPropertyChangeFinished(nameof(Regenschreiber));
                }
            }
        }
        public RegenschreiberDO RegenschreiberRef {
            get => EvdaniaObjekt.RegenschreiberRef;
            set {
                if(EvdaniaObjekt.RegenschreiberRef != value) {
                    NotifyPropertyChangeStarted(nameof(RegenschreiberRef));
                    EvdaniaObjekt.RegenschreiberRef = value;
                    OnPropertyChanged(nameof(RegenschreiberRef));
                    NotifyPropertyChangeFinished(nameof(RegenschreiberRef));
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
