/*
 * Backs the editor for one structure object (BauwerkDO). It shows the object's node, edge and
 * predecessor references as three collections of row view models, and offers commands to add,
 * remove, select and colour the network elements tied to it. InitListen rebuilds all three
 * collections from the object's ListRefs, after disposing the previous rows. It runs whenever
 * custom actions change and after the add and remove commands. Add and remove take their elements
 * either from the network view selection or from table selections, chosen by two complementary
 * flags that share one field. The add, remove, record-deleted and recalculation commands run
 * inside a user interaction token named by a resource string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Syncfusion.Data.Extensions;
using Brush = System.Windows.Media.Brush;
using SolidColorBrush = System.Windows.Media.SolidColorBrush;
using MessageBox = System.Windows.MessageBox;
using BindingSource = System.Windows.Forms.BindingSource;

namespace evdania.Gui.Wpf.ViewModels.Objects;



partial class BauwerkViewModel : ObjectsViewModelBase<BauwerkDO>
{
    #region Initialisierung

    /// <summary>
    /// Passed as the last argument to every add and delete call in Entfernen and Hinzufuegen; the
    /// RecordDeleted commands pass false regardless.
    /// </summary>
    [ObservableProperty]
    private bool _mitAngschlElementen;

    /// <summary>
    /// Stays null until InitListen first runs, which is why DisposeRowViewModels checks each
    /// collection for null.
    /// </summary>
    [ObservableProperty]
    private ObservableCollection<BauwerkKnotenViewModel>? _schachtelemente;

    [ObservableProperty]
    private ObservableCollection<BauwerkKanteViewModel>? _transportelemente;

    [ObservableProperty]
    private ObservableCollection<BauwerkVorgaengerViewModel>? _vorgaenger;

    /// <summary>
    /// Left at Transparent, Einfaerben returns without colouring unless the Gips path supplies the
    /// object's own colour.
    /// </summary>
    [ObservableProperty]
    private Brush _selectedBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);

    /// <summary>
    /// Table names walked when the selection comes from the network view; each name is passed both
    /// to GetBindingList and to SelectionAsFilter.
    /// </summary>
    List<string> elementtypen = new List<string>
    {
        nameof(SchachtDO),
        nameof(AuslassDO),
        nameof(SpeicherschachtDO),
        nameof(VersickerungselementDO),
        nameof(RohrDO),
        nameof(WehrDO),
        nameof(PumpeDO),
        nameof(DrosselDO),
        nameof(SchieberDO),
        nameof(QReglerDO),
        nameof(HReglerDO),
        nameof(GrundSeitenauslassDO),
        nameof(BauwerkDO)
    };

    public ObservableCollection<ValueDisplayName> KategorieList { get; set; }

    public BauwerkViewModel(EvdaniaSystem system, BauwerkDO eel) : base(system, eel)
    {
        // Filled once in the constructor from the values of EKategorieBauwerk.
        var listen = new EnumList(typeof(EKategorieBauwerk));
        KategorieList = new ObservableCollection<ValueDisplayName>(listen);
    }


    #endregion

    #region Features

    /// <summary>
    /// The rows are rebuilt here because each row receives the CustomActions reference only when
    /// InitListen creates it.
    /// </summary>
    protected override void OnCustomActionsChanged()
    {
        base.OnCustomActionsChanged();
        InitListen();
    }

    private void InitListen()
    {
        // Geometry is updated before ListRefs is read, so the rows are built from the refreshed
        // state.
        EvdaniaObjekt.UpdateGeometry();
        // The current rows are disposed before the collections are replaced, so each set of rows
        // is disposed exactly once.
        DisposeRowViewModels();

        // ListRefs is split by runtime type; an entry matching none of the three types gets no
        // row.
        Schachtelemente = new ObservableCollection<BauwerkKnotenViewModel>(
            EvdaniaObjekt.ListRefs.Where(ent => ent is BauwerkKnotenDO)
                                .Cast<BauwerkKnotenDO>().Select(ent => new BauwerkKnotenViewModel(ent)));
        Transportelemente = new ObservableCollection<BauwerkKanteViewModel>(
            EvdaniaObjekt.ListRefs.Where(ent => ent is BauwerkKanteDO)
                                .Cast<BauwerkKanteDO>().Select(ent => new BauwerkKanteViewModel(ent)));
        // Only entries whose BauwerkRef is this object become rows, so predecessor links owned by
        // another structure are skipped.
        Vorgaenger = new ObservableCollection<BauwerkVorgaengerViewModel>(
            EvdaniaObjekt.ListRefs.Where(ent => ent is BauwerkVorgaengerNachfolgerDO).Cast<BauwerkVorgaengerNachfolgerDO>().Where(ent => ent.BauwerkRef == EvdaniaObjekt)
                                .Select(ent => new BauwerkVorgaengerViewModel(ent)));


        // Every row shares the parent's CustomActions instance.
        foreach (var item in Schachtelemente)
        {
            item.CustomActions = CustomActions;
        }
        foreach (var item in Transportelemente)
        {
            item.CustomActions = CustomActions;
        }
        foreach (var item in Vorgaenger)
        {
            item.CustomActions = CustomActions;
        }

    }

    /// <summary>
    /// Only the rows are disposed here; the base Cleanup is not called.
    /// </summary>
    public override void Cleanup()
    {
        DisposeRowViewModels();
    }

    private void DisposeRowViewModels()
    {
        if (Schachtelemente != null)
        {
            foreach (BauwerkKnotenViewModel item in Schachtelemente)
                item.Dispose();
        }

        if (Transportelemente != null)
        {
            foreach (BauwerkKanteViewModel item in Transportelemente)
                item.Dispose();
        }

        if (Vorgaenger != null)
        {
            foreach (BauwerkVorgaengerViewModel item in Vorgaenger)
                item.Dispose();
        }
    }

    public override string HelpId
    {
        get
        {
            return EvdaniaHelpTopicId_HystemExtran.BauwerkDefinieren;
        }
    }

    /// <summary>
    /// In Gips systems the colour button shows and the picker is hidden; in FogPro systems both are
    /// hidden; otherwise only the picker shows.
    /// </summary>
    public Visibility ColorButtonVisibility
    {
        get
        {
            if(_system.IsGips)
            {
                return Visibility.Visible;
            }
            return Visibility.Hidden;
        }
    }
    public Visibility ColorPickerVisibility
    {
        get
        {
            if (_system.IsGips || _system.IsFogPro)
            {
                return Visibility.Hidden;
            }
            return Visibility.Visible;
        }
    }
    /// <summary>
    /// Reads the same EditorManager.NetzansichtEinfaerben instance that the Einfaerben command
    /// uses.
    /// </summary>
    public Visibility EinfaerbenVisibility
    {
        get
        {
            if (EditorManager.NetzansichtEinfaerben != null)
            {
                return Visibility.Visible;
            }
            return Visibility.Hidden;
        }
    }

    public Visibility SelektionTypVisiblity
    {
        get
        {
            if(IsFogPro)
            {
                return Visibility.Hidden;
            }
            return Visibility.Visible;
        }
    }


    [RelayCommand]
    private void ShowElementdialog(object? parameter)
    {
        // Any parameter that is not an IBauwerkRowViewModel, null included, is ignored.
        if ((parameter as IBauwerkRowViewModel) is { } rowViewModel)
        {
            rowViewModel.Objekt.ShowDialog();
        }
    }

    [RelayCommand]
    private void Einfaerben()
    {
        var solidBrush = _selectedBrush as SolidColorBrush;
        var color = System.Drawing.Color.Transparent;

        // In a Gips system whose object has a stored Color, that integer is read as ARGB;
        // otherwise the picked brush's channels are used. For example, an opaque red brush (A 255,
        // R 255, G 0, B 0) gives ARGB 0xFFFF0000.
        if (EvdaniaObjekt.EvdaniaSystem.IsGips && EvdaniaObjekt.Color != null)
        {
            color = System.Drawing.Color.FromArgb((int)EvdaniaObjekt.Color);
        }
        else
        {
            color = System.Drawing.Color.FromArgb(solidBrush.Color.A, solidBrush.Color.R, solidBrush.Color.G, solidBrush.Color.B);
        }
        

        // The comparison uses the ARGB integer, 0x00FFFFFF for Transparent, so only that exact
        // value counts as no colour.
        if (color.ToArgb() == System.Drawing.Color.Transparent.ToArgb())
            return;

        INetzansichtEinfaerben einfaerber = EditorManager.NetzansichtEinfaerben;

        // Auf dem Bauwerk unterliegende Knoten anwenden
        var einzufaerbendeListeKnoten = EvdaniaObjekt.GetModellObjektListeKnoten();
        // A dictionary rejects duplicate keys, so the ContainsKey check keeps the first occurrence
        // of an object listed twice.
        var elementeMitFarben = new Dictionary<ModellObjektDO, EvdaniaColor>();

        var evdaniaColor = new EvdaniaColor(color);
        
        foreach (var item in einzufaerbendeListeKnoten)
        {
            if (!elementeMitFarben.ContainsKey(item))
            {
                elementeMitFarben.Add(item, evdaniaColor);
            }
        }
        // Nodes and edges are coloured in two separate calls, each with its own freshly built
        // dictionary.
        einfaerber.Einfaerben(elementeMitFarben);

        // auf dem Bauwerk unterliegende Kanten anwenden
        var einzufaerbendeListeKanten = EvdaniaObjekt.GetModellObjektListeKanten();
        elementeMitFarben = new Dictionary<ModellObjektDO, EvdaniaColor>();

        foreach (var item in einzufaerbendeListeKanten)
        {
            if (!elementeMitFarben.ContainsKey(item))
            {
                elementeMitFarben.Add(item, evdaniaColor);
            }
        }
        einfaerber.Einfaerben(elementeMitFarben);
    }

    /// <summary>
    /// Together with SelektionInTabellen this property reads one field; setting it raises a change
    /// notification only for its own name.
    /// </summary>
    public bool SelektionInNetzansicht
    {
        get
        {
            return _selektionInNetzansicht;
        }
        set
        {
            _selektionInNetzansicht = value;
            OnPropertyChanged("SelektionInNetzansicht");
        }
    }
    public bool SelektionInTabellen
    {
        get
        {
            return !_selektionInNetzansicht;
        }
        set
        {
            // Routes through the other setter, so both property names are raised.
            SelektionInNetzansicht = !value;
            OnPropertyChanged("SelektionInTabellen");
        }
    }
    /// <summary>
    /// Starts true, so the network view is the default source of the selection.
    /// </summary>
    private bool _selektionInNetzansicht = true;

    [RelayCommand]
    private void Entfernen()
    {

        if (EvdaniaObjekt == null)
            return;

        using (GetUserInteractionToken(Properties.Resources.BauwerkElementeEntfernen))
        {
            // The two flags are complementary, so exactly one branch runs.
            if (SelektionInNetzansicht)
            {
                foreach (string tabelle in elementtypen)
                {
                    // Errors are caught per table: the message is shown and the loop moves on to
                    // the next table.
                    try
                    {
                        var list = EvdaniaObjekt.EvdaniaSystem.GetBindingList(tabelle);
                        if (list.Count == 0)
                            continue;

                        var bindingSource = new BindingSource(list, "");
                        // The network view turns its selection of this type into a filter on Name;
                        // an empty filter means nothing of that type is selected, and the table is
                        // skipped.
                        bindingSource.Filter = EditorManager.NetzansichtOwner.SelectionAsFilter(tabelle, "Name");
                        if (bindingSource.Filter.Length == 0)
                            continue;

                        EvdaniaObjekt.ExecuteDeleteElementsAusListe(tabelle, list, MitAngschlElementen);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }

                InitListen();
            }

            else if (SelektionInTabellen)
            {
                // Maps each table name to the names selected in it; only these tables are visited.
                var tabellenDictionary = EditorManager.GetDictionarySelectedGroupPartsTabellen();

                foreach (string tabelle in tabellenDictionary.Keys)
                {
                    try
                    {
                        var list = EvdaniaObjekt.EvdaniaSystem.GetBindingList(tabelle);
                        if (list.Count == 0)
                            continue;

                        var bindingSource = new BindingSource(list, "");

                        var filterelements = string.Empty;
                        if (tabellenDictionary.TryGetValue(tabelle, out var namen))
                        {
                            // Builds a filter on Name from the selected names; a table without an
                            // entry keeps an empty filter and is skipped.
                            filterelements = HelperClass.GetGridFilterAusdruck(namen, "Name");
                        }

                        bindingSource.Filter = filterelements;
                        if (bindingSource.Filter.Length == 0)
                            continue;

                        EvdaniaObjekt.ExecuteDeleteElementsAusListe(tabelle, list, MitAngschlElementen);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            // Runs after either branch, so the rows reflect the deletions.
            InitListen();
        }
    }

    [RelayCommand]
    private void Hinzufuegen()
    {

        if (EvdaniaObjekt == null)
            return;

        // If CheckName fails, nothing is added and no token is taken.
        if (!CheckName())
            return;

        using (GetUserInteractionToken(Properties.Resources.BauwerkElementeHinzufuegen))
        {
            if (SelektionInNetzansicht)
            {
                
                // Mirrors the Entfernen loop, but calls ExecuteAddElementsAusListe for each table
                // that passes both checks.
                foreach (string tabelle in elementtypen)
                {
                    try
                    {
                        var list = EvdaniaObjekt.EvdaniaSystem.GetBindingList(tabelle);
                        if (list.Count == 0)
                            continue;

                        var bindingSource = new BindingSource(list, "");
                        bindingSource.Filter = EditorManager.NetzansichtOwner.SelectionAsFilter(tabelle, "Name");
                        if (bindingSource.Filter.Length == 0)
                            continue;

                        EvdaniaObjekt.ExecuteAddElementsAusListe(tabelle, list, MitAngschlElementen);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            else if (SelektionInTabellen)
            {
                var tabellenDictionary = EditorManager.GetDictionarySelectedGroupPartsTabellen();

                foreach (string tabelle in tabellenDictionary.Keys)
                {
                    try
                    {
                        var list = EvdaniaObjekt.EvdaniaSystem.GetBindingList(tabelle);
                        if (list.Count == 0)
                            continue;

                        var bindingSource = new BindingSource(list, "");

                        var filterelements = string.Empty;
                        if(tabellenDictionary.TryGetValue(tabelle,out var namen))
                        {
                            filterelements = HelperClass.GetGridFilterAusdruck(namen, "Name");
                        }

                        bindingSource.Filter = filterelements;
                        if (bindingSource.Filter.Length == 0)
                            continue;

                        EvdaniaObjekt.ExecuteAddElementsAusListe(tabelle, list, MitAngschlElementen);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }

            // Rows are rebuilt once, after all tables have been handled.
            InitListen();
        }
    }

    [RelayCommand]
    private async void Selektieren()
    {
        if (EvdaniaObjekt == null)
            return;

        // Because the method is async void, the try block here is what catches a failure from
        // SelectElements after the await.
        try
        {
            var modelObjekte = EvdaniaObjekt.GetModellObjektListe();
            await EditorManager.NetzansichtOwner.SelectElements(modelObjekte);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
        }
    }

    [RelayCommand]
    private void RecordDeletedVorgaenger()
    {
        using (GetUserInteractionToken(Properties.Resources.BauwerkVorgaengerLoeschen))
        {
            var list = new BindingList<IBusinessEntity>();
            // Collects the element each predecessor entry references, rather than the entry
            // itself, and deletes those with an empty table name and without attached elements.
            EvdaniaObjekt.ListRefs.Where(ent => ent is BauwerkVorgaengerNachfolgerDO).ForEach(vorgaenger => list.Add(
                (vorgaenger as BauwerkVorgaengerNachfolgerDO).BauwerkVorgaengerNachfolgerRef));

            EvdaniaObjekt.ExecuteDeleteElementsAusListe("", list, false);
        }
    }

    [RelayCommand]
    private void RecordDeletedSchachtelemente()
    {
        using (GetUserInteractionToken(Properties.Resources.BauwerkSchachtelementeLoeschen))
        {
            var list = new BindingList<IBusinessEntity>();
            // Same pattern for node entries, collecting each KnotenRef.
            EvdaniaObjekt.ListRefs.Where(ent => ent is BauwerkKnotenDO).ForEach(knoten => list.Add(
                (knoten as BauwerkKnotenDO).KnotenRef));

            EvdaniaObjekt.ExecuteDeleteElementsAusListe("", list, false);
        }
    }

    [RelayCommand]
    private void RecordDeletedTransportelemente()
    {
        using (GetUserInteractionToken(Properties.Resources.BauwerkTransportelementeLoeschen))
        {
            var list = new BindingList<IBusinessEntity>();
            // Same pattern for edge entries, collecting each KanteRef.
            EvdaniaObjekt.ListRefs.Where(ent => ent is BauwerkKanteDO).ForEach(knoten => list.Add(
                (knoten as BauwerkKanteDO).KanteRef));

            EvdaniaObjekt.ExecuteDeleteElementsAusListe("", list, false);
        }
    }

    public string PlanungsstatusDisplayName
    {
        get
        {
            // The display name comes from the XML catalogue entry for the EPlanungsstatus enum,
            // not from the object itself.
            var enumisplayname = XmlHelper.Katalog.GetTypEnum(nameof(Evdania.Extran.Simulation.EPlanungsstatus));
            return enumisplayname.DisplayName;
        }
    }

    public string BilanzDisplayName
    {
        get
        {
            var resString = EvdaniaObjektDO.GetResourceString("BauwerkKanteDO_Bilanz");

            return resString;
        }
    }

    public string FliesszeitDisplayName
    {
        get
        {
            // Produces the resource text followed by the unit in brackets; text T and unit U give
            // "T [U]".
            var resString = EvdaniaObjektDO.GetResourceString("BauwerkVorgaengerNachfolgerDO_Fliesszeit");
            var einheit = BaseEntity.GetUnit<BauwerkVorgaengerNachfolgerDO>(nameof(BauwerkVorgaengerNachfolgerDO.Fliesszeit));

            return resString + " [" + einheit + "]";
        }
    }

    public bool IsEreignisIndividuell
    {
        get
        {
            // Because && binds tighter than ||, this is true when no object is loaded, and
            // otherwise only when both Ereignisbilanzierung and EreignisIndividuell are set.
            return EvdaniaObjekt == null || 
                    EvdaniaObjekt.Ereignisbilanzierung && EvdaniaObjekt.EreignisIndividuell;
        }
    }

    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);

        // Local handling
        if (e.PropertyName == nameof(BauwerkDO.Ereignisbilanzierung)
            || e.PropertyName == nameof(BauwerkDO.EreignisIndividuell))
        {
            OnPropertyChanged(nameof(IsEreignisIndividuell));
        }
    }

    [RelayCommand]
    private void EinzugsgebietNeuBerechnen()
    {
        // The wait cursor encloses the token, and BerechneEinzugsgebiet is called with true.
        using (new WaitCursorHelper())
        {
            using (GetUserInteractionToken(Properties.Resources.BauwerkEinzugsgebietNeuBerechnen))
            EvdaniaObjekt.BerechneEinzugsgebiet(true);
        }
    }


    #endregion

    #region Wpf-Binding

    public RelayCommand<object> ElementeEntfernenCommand
    {
        get
        {
            // The getter builds a new command object on every read.
            return new RelayCommand<object>(o =>
            {
                ElementeEntfernen(o);
            });
        }
    }

    private void ElementeEntfernen(object selectedElements)
    {      
        // Only an ObservableCollection<object> is handled; any other parameter does nothing.
        if (selectedElements is ObservableCollection<object> collection)
        {
            // The prompt shows the number of selected rows; Cancel leaves everything unchanged.
            var result = MessageBox.Show(string.Format(Properties.Resources.ElementeLoeschenFrageCount, collection.Count),
                Properties.Resources.ElementLoeschenCaption, MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                using (GetUserInteractionToken(Properties.Resources.BauwerkElementeEntfernen))
                {
                    foreach (var item in collection)
                    {
                        // Each row's Objekt is deleted from the system, and the rows are then
                        // rebuilt once after the loop.
                        EvdaniaObjekt.EvdaniaSystem.Delete((item as IBauwerkRowViewModel).Objekt);
                    }

                    InitListen();
                }
            }
        }
    }
    
    #endregion
}
