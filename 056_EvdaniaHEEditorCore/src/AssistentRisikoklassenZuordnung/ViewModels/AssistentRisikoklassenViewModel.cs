/*
 * Holds the state of the risk-class assignment assistant for WPF binding: the available class
 * names, the details of the chosen class, and the child view models for node selection, layer
 * source and group creation. Data comes in through RisikoklassenDo, GruppenDo and Layers. Their
 * setters turn the domain lists into name collections and subscribe to ListChanged, so later edits
 * rebuild those collections. Choosing a class, directly or by replacing the name list, runs
 * SetRisikoklasse. It looks the class up in RisikoklassenDo and copies its fields into the display
 * properties and the group-creation defaults, so RisikoklassenDo must be assigned before any name
 * is selected.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Evdania.HE_Editor.Core.Windows.ViewModels;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels
{
    /// <summary>
    /// Every settable property raises PropertyChanged only when the new value differs. That check
    /// also stops the RisikoklasseSelected setter and SetRisikoklasse from calling each other
    /// without end.
    /// </summary>
    public class AssistentRisikoklassenViewModel : INotifyPropertyChanged
    {
        private string risikoklasseSelected;
        private ObservableCollection<string> risikoklassen;
        private string auswirkungSchutzkategorie;
        private string ort;
        private string zulUeberflutungshaeufigkeit;
        private string zulUeberstauhaeufigkeit;
        private string kommentar;
        /// <summary>
        /// Source of the class details; SetRisikoklasse searches it by name.
        /// </summary>
        private EvdaniaBindingList<RisikoklasseDO> risikoklassenDo;
        private EvdaniaBindingList<GruppeDO> gruppenDo;
        private System.Collections.Generic.List<string> layers;
        private LayerSourceViewModel layerSourceViewModel;
        private KnotenAuswahlViewModel knotenAuswahl;
        private GruppeErzeugenViewModel gruppeErzeugen;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The compiler supplies the calling property's name, so the setters call this without
        /// arguments.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public string RisikoklasseSelected
        {
            get => risikoklasseSelected;
            set
            {
                // SetRisikoklasse assigns this property again with the same name, and this
                // inequality check ends that round trip after one step.
                if (risikoklasseSelected != value)
                {
                    risikoklasseSelected = value;
                    // Loads the matching class details; a null or empty name clears all details
                    // and turns group creation off.
                    SetRisikoklasse(risikoklasseSelected);
                    OnPropertyChanged();
                }
            }
        }

        public ObservableCollection<string> Risikoklassen
        {
            get => risikoklassen;
            set
            {
                if (risikoklassen != value)
                {
                    risikoklassen = value;
                    // Replacing the list always selects its first name, so an edit to
                    // RisikoklassenDo (through RisikoklassenDo_ListChanged) replaces the user's
                    // current choice. A null or empty list clears the details instead.
                    if (risikoklassen != null && risikoklassen.Count > 0)
                    {
                        SetRisikoklasse(risikoklassen[0]);
                    }
                    else
                    {
                        SetRisikoklasse(null);
                    }
                    OnPropertyChanged();
                }
            }
        }

        public string AuswirkungSchutzkategorie
        {
            get => auswirkungSchutzkategorie;
            set
            {
                if (auswirkungSchutzkategorie != value)
                {
                    auswirkungSchutzkategorie = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Ort
        {
            get => ort;
            set
            {
                if (ort != value)
                {
                    ort = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ZulUeberflutungshaeufigkeit
        {
            get => zulUeberflutungshaeufigkeit;
            set
            {
                if (zulUeberflutungshaeufigkeit != value)
                {
                    zulUeberflutungshaeufigkeit = value;
                    OnPropertyChanged();
                }
            }
        }

        public string ZulUeberstauhaeufigkeit
        {
            get => zulUeberstauhaeufigkeit;
            set
            {
                if (zulUeberstauhaeufigkeit != value)
                {
                    zulUeberstauhaeufigkeit = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Kommentar
        {
            get => kommentar;
            set
            {
                if (kommentar != value)
                {
                    kommentar = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts true, so by default only nodes without a risk class are offered for assignment
        /// (see ZuordnenCommand.IsValidNurUnzugeordnete).
        /// </summary>
        private bool nurUnzugeordnete = true;

        public bool NurUnzugeordnete
        {
            get => nurUnzugeordnete;
            set
            {
                if (nurUnzugeordnete != value)
                {
                    nurUnzugeordnete = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Only code in this assembly can read the list, while anyone can assign it.
        /// </summary>
        public EvdaniaBindingList<RisikoklasseDO> RisikoklassenDo
        {
            internal get => risikoklassenDo;
            set
            {
                if (risikoklassenDo != value)
                {
                    // Detaching from the previous list keeps its later edits from rebuilding the
                    // names of the new one.
                    if (risikoklassenDo != null)
                    {
                        risikoklassenDo.ListChanged -= RisikoklassenDo_ListChanged;
                    }

                    // The field is set before Risikoklassen because the Risikoklassen setter calls
                    // SetRisikoklasse, which looks names up through this property.
                    risikoklassenDo = value;
                    Risikoklassen = new ObservableCollection<string>(risikoklassenDo.Select(ent => ent.Name));
                    risikoklassenDo.ListChanged += RisikoklassenDo_ListChanged;

                    // After the first name has been preselected, a class whose name equals the
                    // resource default replaces that choice.
                    foreach (var risikoklasse in Risikoklassen)
                    {
                        if (risikoklasse == Properties.ResourcesWpf.AssistentRisikoklassenZuordnungRisikoklasseSelected)
                        {
                            RisikoklasseSelected = risikoklasse;
                        }
                    }
                    if (string.IsNullOrEmpty(RisikoklasseSelected))
                    {
                        foreach (var risikoklasse in Risikoklassen)
                        {
                            if (risikoklasse == Properties.ResourcesWpf.AssistentRisikoklassenZuordnungRisikoklasseSelected.Replace("2024", "2022"))
                            {
                                RisikoklasseSelected = risikoklasse;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any add, remove or item change in the class list rebuilds the names and, through the
        /// Risikoklassen setter, reselects the first class.
        /// </summary>
        private void RisikoklassenDo_ListChanged(object sender, ListChangedEventArgs e)
        {
            Risikoklassen = new ObservableCollection<string>(RisikoklassenDo.Select(ent => ent.Name));
        }

        /// <summary>
        /// The group names are pushed into KnotenAuswahl rather than held here.
        /// </summary>
        public EvdaniaBindingList<GruppeDO> GruppenDo
        {
            internal get => gruppenDo;
            set
            {
                if (gruppenDo != value)
                {
                    if (gruppenDo != null)
                    {
                        gruppenDo.ListChanged -= GruppenDo_ListChanged;
                    }

                    gruppenDo = value;
                    var list = new ObservableCollection<string>(GruppenDo.Select(ent => ent.Name));
                    // The trailing empty entry lets the user pick no group, which ZuordnenCommand
                    // treats as no group filter.
                    list.Add("");
                    KnotenAuswahl.Gruppen = list;
                    gruppenDo.ListChanged += GruppenDo_ListChanged;
                }
            }
        }

        /// <summary>
        /// Rebuilds the group choices on every list change, again with the empty entry last.
        /// </summary>
        private void GruppenDo_ListChanged(object sender, ListChangedEventArgs e)
        {
            var list = new ObservableCollection<string>(GruppenDo.Select(ent => ent.Name));
            list.Add("");
            KnotenAuswahl.Gruppen = list;
        }

        public System.Collections.Generic.List<string> Layers
        {
            internal get => layers;
            set
            {
                if (layers != value)
                {
                    layers = value;
                    // The names are copied into a new ObservableCollection, so later changes to
                    // the assigned List do not reach the layer view; only a new assignment does.
                    LayerSourceViewModel.Layers = new ObservableCollection<string>(layers);
                }
            }
        }

        /// <summary>
        /// Created on first read, so it exists before Layers pushes names into it; KnotenAuswahl
        /// and GruppeErzeugen follow the same pattern.
        /// </summary>
        public LayerSourceViewModel LayerSourceViewModel
        {
            get
            {
                if (layerSourceViewModel == null)
                {
                    layerSourceViewModel = new LayerSourceViewModel();
                }

                return layerSourceViewModel;
            }
            set
            {
                if (layerSourceViewModel != value)
                {
                    layerSourceViewModel = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Copies one class's data into the display properties and the preset group fields; callers
        /// pass a name from Risikoklassen.
        /// </summary>
        private void SetRisikoklasse(string name)
        {
            RisikoklasseDO risikoklasseDo = null;
            if (!string.IsNullOrEmpty(name))
            {
                // The lookup goes through RisikoklassenDo, which must already be assigned.
                risikoklasseDo = RisikoklassenDo.First(ent => ent.Name == name);
            }
            // Clearing path: besides the detail fields it unticks group creation, so
            // ZuordnenCommand.CanExecute no longer requires a group name.
            if (risikoklasseDo == null)
            {
                RisikoklasseSelected = null;
                Ort = null;
                ZulUeberflutungshaeufigkeit = null;
                ZulUeberstauhaeufigkeit = null;
                Kommentar = null;
                AuswirkungSchutzkategorie = null;
                GruppeErzeugen.Name = null;
                GruppeErzeugen.Kommentar = null;
                GruppeErzeugen.GruppeErzeugenChecked = false;
                return;
            }

            RisikoklasseSelected = risikoklasseDo.Name;
            Ort = risikoklasseDo.Ort;
            // F3 gives three decimals with the current culture's separator, e.g. 0.2 becomes
            // 0.200; a missing frequency shows as empty.
            ZulUeberflutungshaeufigkeit = risikoklasseDo.UeberflutHaeufigkeit.HasValue ? risikoklasseDo.UeberflutHaeufigkeit.Value.ToString("F3") : null;
            ZulUeberstauhaeufigkeit = risikoklasseDo.UeberstauHaeufigkeit.HasValue ? risikoklasseDo.UeberstauHaeufigkeit.Value.ToString("F3") : null;
            Kommentar = risikoklasseDo.Kommentar;
            AuswirkungSchutzkategorie = risikoklasseDo.Auswirkung;
            // The default group name is the resource text, a space and a 17-character timestamp.
            // CanExecute rejects names over 30 characters, so the resource text may have at most
            // 12 characters for the default to pass. A new timestamp is taken each time a class is
            // chosen.
            GruppeErzeugen.Name = Properties.ResourcesWpf.ZuordnungRisikoklasse + " " + DateTime.Now.ToString("dd.MM.yy HH:mm:ss");
            // The group comment holds the assigned class name.
            GruppeErzeugen.Kommentar = risikoklasseDo.Name;
            GruppeErzeugen.GruppeErzeugenChecked = true;
        }

        public KnotenAuswahlViewModel KnotenAuswahl
        {
            get
            {
                if (knotenAuswahl == null)
                {
                    knotenAuswahl = new KnotenAuswahlViewModel();
                }
                return knotenAuswahl;
            }
            set
            {
                if (knotenAuswahl != value)
                {
                    knotenAuswahl = value;
                    OnPropertyChanged();
                }
            }
        }

        public GruppeErzeugenViewModel GruppeErzeugen
        {
            get
            {
                if (gruppeErzeugen == null)
                {
                    gruppeErzeugen = new GruppeErzeugenViewModel();
                }

                return gruppeErzeugen;
            }
            set
            {
                if (gruppeErzeugen != value)
                {
                    gruppeErzeugen = value;
                    OnPropertyChanged();
                }
            }
        }

        #region Text Properties
        /// <summary>
        /// Labels for the view: each resource text gets a trailing colon, and the two frequency
        /// labels also get the unit [1/a].
        /// </summary>
        public string RisikoklasseText => $"{ Properties.ResourcesWpf.Risikoklasse}:";
        public string InfoText => $"{Properties.ResourcesWpf.Info}:";
        public string AuswirkungSchutzkategorieText => $"{Properties.ResourcesWpf.AuswirkungSchutzkategorie}:";
        public string OrtText => $"{Properties.ResourcesWpf.Ort}:";
        public string ZulUeberflutungshaeufigkeitText => $"{Properties.ResourcesWpf.ZulUeberflutungshaeufigkeit} [1/a]:";
        public string ZulUeberstauhaeufigkeitText => $"{Properties.ResourcesWpf.ZulUeberstauhaeufigkeit} [1/a]:";
        public string KommentarText => $"{Properties.ResourcesWpf.Kommentar}:";
        #endregion

        #region Commands
        /// <summary>
        /// Assigned from outside; this class never sets them.
        /// </summary>
        public ICommand ZuordnenCommand { get; set; }
        public ICommand CloseCommand { get; set; }
        public ICommand HelpCommand { get; set; }
        #endregion
    }
}
