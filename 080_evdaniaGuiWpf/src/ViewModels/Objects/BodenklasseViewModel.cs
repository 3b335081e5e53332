using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System.Windows.Controls;
using System.Windows.Data;
using EvdaniaSystem = Evdania.Business.Framework.EvdaniaSystem;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class BodenklasseViewModel : ObjectsViewModelBase<BodenklasseDO>
    {
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.BodenklassenDefinieren;
        public CollectionViewSource Abflussparameter { get; set; } = new CollectionViewSource();

        public BodenklasseViewModel(EvdaniaSystem system, BodenklasseDO evdaniaObjekt)
            : base(system, evdaniaObjekt)
        {
            Abflussparameter.Source = evdaniaObjekt.ListRefs;
            Abflussparameter.Filter += Abflussparameter_Filter;
        }

        private void Abflussparameter_Filter(object sender, FilterEventArgs e)
        {
            e.Accepted = e.Item is AbflussParameterDO;
        }
        public double InfiltrationsrateAnfang
        {
            get => this.EvdaniaObjekt.InfiltrationsrateAnfang;
            set
            {
                if (this.EvdaniaObjekt.InfiltrationsrateAnfang != value)
                {
                    this.NotifyPropertyChangeStarted("InfiltrationsrateAnfang");

                    // Change data object property.
                    this.EvdaniaObjekt.InfiltrationsrateAnfang = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("InfiltrationsrateAnfang");

                    this.NotifyPropertyChangeFinished("InfiltrationsrateAnfang");
                }
            }
        }

        public double InfiltrationsrateEnde
        {
            get => this.EvdaniaObjekt.InfiltrationsrateEnde;
            set
            {
                if (this.EvdaniaObjekt.InfiltrationsrateEnde != value)
                {
                    this.NotifyPropertyChangeStarted("InfiltrationsrateEnde");

                    // Change data object property.
                    this.EvdaniaObjekt.InfiltrationsrateEnde = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("InfiltrationsrateEnde");

                    this.NotifyPropertyChangeFinished("InfiltrationsrateEnde");
                }
            }
        }

        public double InfiltrationsrateStart
        {
            get => this.EvdaniaObjekt.InfiltrationsrateStart;
            set
            {
                if (this.EvdaniaObjekt.InfiltrationsrateStart != value)
                {
                    this.NotifyPropertyChangeStarted("InfiltrationsrateStart");

                    // Change data object property.
                    this.EvdaniaObjekt.InfiltrationsrateStart = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("InfiltrationsrateStart");

                    this.NotifyPropertyChangeFinished("InfiltrationsrateStart");
                }
            }
        }

        public double Rueckgangskonstante
        {
            get => this.EvdaniaObjekt.Rueckgangskonstante;
            set
            {
                if (this.EvdaniaObjekt.Rueckgangskonstante != value)
                {
                    this.NotifyPropertyChangeStarted("Rueckgangskonstante");

                    // Change data object property.
                    this.EvdaniaObjekt.Rueckgangskonstante = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Rueckgangskonstante");

                    this.NotifyPropertyChangeFinished("Rueckgangskonstante");
                }
            }
        }

        public double Regenerationskonstante
        {
            get => this.EvdaniaObjekt.Regenerationskonstante;
            set
            {
                if (this.EvdaniaObjekt.Regenerationskonstante != value)
                {
                    this.NotifyPropertyChangeStarted("Regenerationskonstante");

                    // Change data object property.
                    this.EvdaniaObjekt.Regenerationskonstante = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Regenerationskonstante");

                    this.NotifyPropertyChangeFinished("Regenerationskonstante");
                }
            }
        }

        public double? Saettigungswassergehalt
        {
            get => this.EvdaniaObjekt.Saettigungswassergehalt;
            set
            {
                if (this.EvdaniaObjekt.Saettigungswassergehalt != value)
                {
                    this.NotifyPropertyChangeStarted("Saettigungswassergehalt");

                    // Change data object property.
                    this.EvdaniaObjekt.Saettigungswassergehalt = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Saettigungswassergehalt");

                    this.NotifyPropertyChangeFinished("Saettigungswassergehalt");
                }
            }
        }

        public int? Color
        {
            get => this.EvdaniaObjekt.Color;
            set
            {
                if (this.EvdaniaObjekt.Color != value)
                {
                    this.NotifyPropertyChangeStarted("Color");

                    // Change data object property.
                    this.EvdaniaObjekt.Color = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Color");

                    this.NotifyPropertyChangeFinished("Color");
                }
            }
        }

        public System.Drawing.Color? DisplayColor
        {
            get => this.EvdaniaObjekt.DisplayColor;
        }

        public short? ColorIndex
        {
            get => this.EvdaniaObjekt.ColorIndex;
            set
            {
                if (this.EvdaniaObjekt.ColorIndex != value)
                {
                    this.NotifyPropertyChangeStarted("ColorIndex");

                    // Change data object property.
                    this.EvdaniaObjekt.ColorIndex = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("ColorIndex");

                    this.NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        public bool Visible
        {
            get => this.EvdaniaObjekt.Visible;
            set
            {
                if (this.EvdaniaObjekt.Visible != value)
                {
                    this.NotifyPropertyChangeStarted("Visible");

                    // Change data object property.
                    this.EvdaniaObjekt.Visible = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Visible");

                    this.NotifyPropertyChangeFinished("Visible");
                }
            }
        }

        public string? ColorLayerName
        {
            get => this.EvdaniaObjekt.ColorLayerName;
            set
            {
                if (this.EvdaniaObjekt.ColorLayerName != value)
                {
                    this.NotifyPropertyChangeStarted("ColorLayerName");

                    // Change data object property.
                    this.EvdaniaObjekt.ColorLayerName = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("ColorLayerName");

                    this.NotifyPropertyChangeFinished("ColorLayerName");
                }
            }
        }

        public DateTime LastModified
        {
            get => this.EvdaniaObjekt.LastModified;
            set
            {
                if (this.EvdaniaObjekt.LastModified != value)
                {
                    this.NotifyPropertyChangeStarted("LastModified");

                    // Change data object property.
                    this.EvdaniaObjekt.LastModified = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("LastModified");

                    this.NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        public Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB
        {
            get => this.EvdaniaObjekt.StateModelDB;
        }

        public string Objektart
        {
            get => this.EvdaniaObjekt.Objektart;
        }

        public Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
        {
            get => this.EvdaniaObjekt.PendingChange;
            set
            {
                if (this.EvdaniaObjekt.PendingChange != value)
                {
                    this.NotifyPropertyChangeStarted("PendingChange");

                    // Change data object property.
                    this.EvdaniaObjekt.PendingChange = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("PendingChange");

                    this.NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
    }
}
