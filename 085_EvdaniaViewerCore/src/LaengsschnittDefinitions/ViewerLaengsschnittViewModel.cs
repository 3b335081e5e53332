/*
 * Edits a longitudinal-section definition by keeping an ordered path of nodes and links. The user
 * can extend the path link by link, or along unbranched chains, from left and right candidate
 * lists. The path can also be built from a graphical link selection or from a start and an end
 * node picked in the network view, and handed to that view for display, zoom or grouping. The
 * definition is the shared state: most settings pass straight through to it, its PropertyChanged
 * events are re-raised to bindings, and AttachPath keeps its Pfad the same object as the private
 * _path field. Each path edit is followed by UpdatePanel, which rebuilds the shown link list, the
 * end-node labels and both candidate lists, then refreshes command availability. Dispose cancels a
 * pending node selection and unhooks the definition and path events.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using evdania.Gui.Wpf.Properties;
using Evdania.Viewer.ManagerInterface;
using HE_Viewer.MapElements;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions;

/// <summary>
/// ViewModel für die Bearbeitung von Längsschnittdefinitionen.
/// </summary>
internal sealed partial class ViewerLaengsschnittViewModel : ObservableObject, IDisposable
{
    private readonly IEvdaniaLaengsschnittNetzansicht _netzansicht;
    private readonly string _databaseName;
    private readonly LaengsschnittDefinition _definition;
    /// <summary>
    /// Cancelled by Dispose so that a node-selection wait loop still polling the map ends with
    /// OperationCanceledException instead of running on after the window is gone.
    /// </summary>
    private readonly CancellationTokenSource _nodeSelectionCancellationTokenSource = new();
    /// <summary>
    /// Path being edited; AttachPath keeps it the same object as _definition.Pfad and subscribes
    /// PathOnChanged to it, so it must only be replaced through AttachPath.
    /// </summary>
    private LaengsschnittPfad? _path;
    /// <summary>
    /// Prefix filters for the two candidate lists; null or empty shows every candidate.
    /// </summary>
    private string? _searchLeft;
    private string? _searchRight;
    /// <summary>
    /// -1 means no candidate is selected, which disables the matching add commands through
    /// CanAddFirst and CanAddLast.
    /// </summary>
    private int _selectedIndexLeft = -1;
    private int _selectedIndexRight = -1;
    /// <summary>
    /// "-" is the label shown while the path is empty, and UpdatePanel writes it back whenever the
    /// path becomes empty again.
    /// </summary>
    private string _firstNode = "-";
    private string _lastNode = "-";
    /// <summary>
    /// The four computation-run slots, with their curve type (default Max) and caption-band switch,
    /// live only in this view model; their setters do not write them to the definition.
    /// </summary>
    private string? _rechenlauf1;
    private string? _rechenlauf2;
    private string? _rechenlauf3;
    private string? _rechenlauf4;
    private LaengsschnittGanglinienTyp _ganglinienTyp1 = LaengsschnittGanglinienTyp.Max;
    private LaengsschnittGanglinienTyp _ganglinienTyp2 = LaengsschnittGanglinienTyp.Max;
    private LaengsschnittGanglinienTyp _ganglinienTyp3 = LaengsschnittGanglinienTyp.Max;
    private LaengsschnittGanglinienTyp _ganglinienTyp4 = LaengsschnittGanglinienTyp.Max;
    private bool _schriftband1;
    private bool _schriftband2;
    private bool _schriftband3;
    private bool _schriftband4;

    /// <summary>Initialisiert eine neue Instanz der Klasse <see cref="ViewerLaengsschnittViewModel"/>.</summary>
    /// <param name="definition">Zu bearbeitende Längsschnittdefinition.</param>
    /// <param name="netzansicht">Netzansichtsschnittstelle.</param>
    /// <param name="databaseName">Zugehöriger Datenbankname.</param>
    internal ViewerLaengsschnittViewModel(
        LaengsschnittDefinition definition,
        IEvdaniaLaengsschnittNetzansicht netzansicht,
        string databaseName)
    {
        // Only the definition and the network view are null-checked; a null or empty database name
        // is accepted and makes IsCurrentNetzansicht match any database.
        _definition = definition ?? throw new ArgumentNullException(nameof(definition));
        _netzansicht = netzansicht ?? throw new ArgumentNullException(nameof(netzansicht));
        _databaseName = databaseName;

        // Add commands depend on a valid candidate index, while the remove, reverse, zoom and
        // group commands need a non-empty path (HasElements).
        AddFirstCommand = new RelayCommand(AddFirst, CanAddFirst);
        AddLastCommand = new RelayCommand(AddLast, CanAddLast);
        AddAllFirstCommand = new RelayCommand(AddAllFirst, CanAddFirst);
        AddAllLastCommand = new RelayCommand(AddAllLast, CanAddLast);
        RemoveFirstCommand = new RelayCommand(RemoveFirst, HasElements);
        RemoveLastCommand = new RelayCommand(RemoveLast, HasElements);
        RemoveAllCommand = new RelayCommand(RemoveAll, HasElements);
        ReverseCommand = new RelayCommand(Reverse, HasElements);
        SelectElementsCommand = new RelayCommand(SelectElements);
        SelectNodesCommand = new AsyncRelayCommand(SelectNodesAsync);
        ZoomCommand = new RelayCommand(ZoomToPathInNetzansicht, HasElements);
        ShowLaengsschnittCommand = new RelayCommand(ShowLaengsschnitt, CanShowLaengsschnitt);
        GruppeErzeugenCommand = new RelayCommand(CreateGroup, HasElements);
        // No-op action with a CanExecute that returns false, so a bound button stays disabled.
        KonfigurationAnzeigenCommand = new RelayCommand(() => { }, () => false);

        // The CanExecute states depend on collection contents, so each collection change
        // re-queries the commands that read it.
        LaengsschnittPfadKanten.CollectionChanged += (_, _) => NotifyPathCommands();
        LinkeKanten.CollectionChanged += (_, _) =>
        {
            AddFirstCommand.NotifyCanExecuteChanged();
            AddAllFirstCommand.NotifyCanExecuteChanged();
        };
        RechteKanten.CollectionChanged += (_, _) =>
        {
            AddLastCommand.NotifyCanExecuteChanged();
            AddAllLastCommand.NotifyCanExecuteChanged();
        };

        // Subscribed before AttachPath so that any PropertyChanged raised by writing a fresh path
        // into the definition reaches the handler; by then _path already equals that path, so the
        // handler does not attach it a second time.
        _definition.PropertyChanged += DefinitionOnPropertyChanged;
        // A definition without a path gets an empty one, which AttachPath also stores in the
        // definition, so _path is never null after construction.
        AttachPath(_definition.Pfad ?? new LaengsschnittPfad());
        // Fills both candidate lists right away so the user can start the path without typing a
        // filter.
        UpdatePanel(updateSelectionControls: true);
    }

    /// <summary>Linke Suchtreffer.</summary>
    public ObservableCollection<string> LinkeKanten { get; } = [];

    /// <summary>Rechte Suchtreffer.</summary>
    public ObservableCollection<string> RechteKanten { get; } = [];

    /// <summary>Aktueller Längsschnittpfad als Kantenliste.</summary>
    public ObservableCollection<string> LaengsschnittPfadKanten { get; } = [];

    /// <summary>Rechenläufe für Längsschnitt.</summary>
    public ObservableCollection<ResultWrapper> Rechenlaeufe { get; } = [];

    /// <summary>Änderungsereignis des ViewModels.</summary>
    internal event EventHandler? Changed;

    /// <summary>Kommando für den ersten Suchtreffer.</summary>
    public IRelayCommand AddFirstCommand { get; private set; }

    /// <summary>Kommando für den letzten Suchtreffer.</summary>
    public IRelayCommand AddLastCommand { get; private set; }

    /// <summary>Kommando für Längsschnitt am Anfang erweitern.</summary>
    public IRelayCommand AddAllFirstCommand { get; private set; }

    /// <summary>Kommando für Längsschnitt am Ende erweitern.</summary>
    public IRelayCommand AddAllLastCommand { get; private set; }

    /// <summary>Kommando zum Entfernen des ersten Pfadelements.</summary>
    public IRelayCommand RemoveFirstCommand { get; private set; }

    /// <summary>Kommando zum Entfernen des letzten Pfadelements.</summary>
    public IRelayCommand RemoveLastCommand { get; private set; }

    /// <summary>Kommando zum Entfernen des kompletten Pfads.</summary>
    public IRelayCommand RemoveAllCommand { get; private set; }

    /// <summary>Kommando zum Umkehren des Pfads.</summary>
    public IRelayCommand ReverseCommand { get; private set; }

    /// <summary>Kommando zum Selektieren von Pfadelementen aus der Karte.</summary>
    public IRelayCommand SelectElementsCommand { get; private set; }

    /// <summary>Kommando zum Auswählen von Start- und Endknoten.</summary>
    public IAsyncRelayCommand SelectNodesCommand { get; private set; }

    /// <summary>Kommando zum Zoomen auf den Pfad in der Netzansicht.</summary>
    public IRelayCommand ZoomCommand { get; private set; }

    /// <summary>Kommando zum Anzeigen des Längsschnitts.</summary>
    public IRelayCommand ShowLaengsschnittCommand { get; private set; }

    /// <summary>Kommando zum Erzeugen einer Gruppe.</summary>
    public IRelayCommand GruppeErzeugenCommand { get; private set; }

    /// <summary>Kommando zum Anzeigen der Konfiguration; nie ausführbar.</summary>
    public IRelayCommand KonfigurationAnzeigenCommand { get; private set; }

    /// <summary>Sichtbarkeit des Attributpanels.</summary>
    public Visibility AttributePanelVisibility => Visibility.Collapsed;

    /// <summary>Sichtbarkeit der Konfigurationsschaltfläche.</summary>
    public Visibility ButtonKonfigurationVisibility => Visibility.Collapsed;

    /// <summary>Sichtbarkeit der Gruppenschaltfläche.</summary>
    public Visibility ButtonGruppeErzeugenVisibility => Visibility.Collapsed;

    /// <summary>Sichtbarkeit des Rechenlauf-Tabs.</summary>
    public Visibility TabItemRechenlaeufeVisibility => Visibility.Collapsed;

    /// <summary>Sichtbarkeit des Hintergrund-Tabs.</summary>
    public Visibility TabItemHintergrundVisibility => Visibility.Collapsed;

    /// <summary>Sichtbarkeit der Referenzhöhen-Steuerung.</summary>
    public Visibility UseReferenzHeightVisibility => Visibility.Visible;

    /// <summary>Tiefste Sohle des Profils.</summary>
    public double DeepestSole => 0;

    /// <summary>Knotenname des ersten Pfadknotens oder Platzhalter.</summary>
    public string FirstNode
    {
        get => _firstNode;
        private set => SetProperty(ref _firstNode, value);
    }

    /// <summary>Knotenname des letzten Pfadknotens oder Platzhalter.</summary>
    public string LastNode
    {
        get => _lastNode;
        private set => SetProperty(ref _lastNode, value);
    }

    /// <summary>Ausgewählter Index der linken Trefferliste.</summary>
    public int SelectedIndexLeft
    {
        get => _selectedIndexLeft;
        set
        {
            // SetProperty returns false when the value is unchanged, so the commands are only
            // re-queried on a real change.
            if (SetProperty(ref _selectedIndexLeft, value))
            {
                AddFirstCommand.NotifyCanExecuteChanged();
                AddAllFirstCommand.NotifyCanExecuteChanged();
            }
        }
    }

    /// <summary>Ausgewählter Index der rechten Trefferliste.</summary>
    public int SelectedIndexRight
    {
        get => _selectedIndexRight;
        set
        {
            if (SetProperty(ref _selectedIndexRight, value))
            {
                AddLastCommand.NotifyCanExecuteChanged();
                AddAllLastCommand.NotifyCanExecuteChanged();
            }
        }
    }

    /// <summary>Suchtext für die linke Trefferliste.</summary>
    public string? SucheLinksText
    {
        get => _searchLeft;
        set
        {
            // Changing the filter refills the left list from the current path head and selects its
            // first entry, or -1 if nothing matches.
            if (SetProperty(ref _searchLeft, value))
            {
                FillSelectionControl(LinkeKanten, first: true);
                ResetSelectedIndexLeft();
            }
        }
    }

    /// <summary>Suchtext für die rechte Trefferliste.</summary>
    public string? SucheRechtsText
    {
        get => _searchRight;
        set
        {
            // Same as the left filter, but the candidates come from the path tail.
            if (SetProperty(ref _searchRight, value))
            {
                FillSelectionControl(RechteKanten, first: false);
                ResetSelectedIndexRight();
            }
        }
    }

    /// <summary>Name des Längsschnitts.</summary>
    public string? Name
    {
        // These pass-through properties do not raise PropertyChanged themselves; the view hears of
        // the change only because DefinitionOnPropertyChanged re-raises the definition's event
        // under the same property name.
        get => _definition.Name;
        set => _definition.Name = value;
    }

    /// <summary>Kommentar des Längsschnitts.</summary>
    public string? Kommentar
    {
        get => _definition.Kommentar;
        set => _definition.Kommentar = value;
    }

    /// <summary>Schalter für Profilbeschriftung.</summary>
    public bool ShowProfileCaption
    {
        get => _definition.ShowProfileCaption;
        set => _definition.ShowProfileCaption = value;
    }

    /// <summary>Schalter für Rechenlaufbeschriftung.</summary>
    public bool ShowComputingCaption
    {
        get => _definition.ShowComputingCaption;
        set => _definition.ShowComputingCaption = value;
    }

    /// <summary>Schalter für verbundene Sohlenmaxima.</summary>
    public bool ConnectHeights
    {
        get => _definition.ConnectHeights;
        set => _definition.ConnectHeights = value;
    }

    /// <summary>Schalter für Verbindungen.</summary>
    public bool ShowConnections
    {
        get => _definition.ShowConnections;
        set => _definition.ShowConnections = value;
    }

    /// <summary>Schalter für Kreuzungen.</summary>
    public bool ShowCrossings
    {
        get => _definition.ShowCrossings;
        set => _definition.ShowCrossings = value;
    }

    /// <summary>Startpunkt der Positionierung.</summary>
    public double StartOfPositioning
    {
        get => _definition.StartOfPositioning;
        set => _definition.StartOfPositioning = value;
    }

    /// <summary>Schalter für Referenzhöhe.</summary>
    public bool UseReferenzHeight
    {
        get => _definition.UseReferenzHeight;
        set => _definition.UseReferenzHeight = value;
    }

    /// <summary>Referenzhöhe des Längsschnitts.</summary>
    public double? ReferenceHeight
    {
        get => _definition.ReferenceHeight;
        set => _definition.ReferenceHeight = value;
    }

    /// <summary>Rechenlauf 1.</summary>
    public string? Rechenlauf1
    {
        get => _rechenlauf1;
        set => SetProperty(ref _rechenlauf1, value);
    }

    /// <summary>Rechenlauf 2.</summary>
    public string? Rechenlauf2
    {
        get => _rechenlauf2;
        set => SetProperty(ref _rechenlauf2, value);
    }

    /// <summary>Rechenlauf 3.</summary>
    public string? Rechenlauf3
    {
        get => _rechenlauf3;
        set => SetProperty(ref _rechenlauf3, value);
    }

    /// <summary>Rechenlauf 4.</summary>
    public string? Rechenlauf4
    {
        get => _rechenlauf4;
        set => SetProperty(ref _rechenlauf4, value);
    }

    /// <summary>Ganglinientyp für Rechenlauf 1.</summary>
    public LaengsschnittGanglinienTyp GanglinienTyp1
    {
        get => _ganglinienTyp1;
        set => SetProperty(ref _ganglinienTyp1, value);
    }

    /// <summary>Ganglinientyp für Rechenlauf 2.</summary>
    public LaengsschnittGanglinienTyp GanglinienTyp2
    {
        get => _ganglinienTyp2;
        set => SetProperty(ref _ganglinienTyp2, value);
    }

    /// <summary>Ganglinientyp für Rechenlauf 3.</summary>
    public LaengsschnittGanglinienTyp GanglinienTyp3
    {
        get => _ganglinienTyp3;
        set => SetProperty(ref _ganglinienTyp3, value);
    }

    /// <summary>Ganglinientyp für Rechenlauf 4.</summary>
    public LaengsschnittGanglinienTyp GanglinienTyp4
    {
        get => _ganglinienTyp4;
        set => SetProperty(ref _ganglinienTyp4, value);
    }

    /// <summary>Darstellung des Schriftbands für Rechenlauf 1.</summary>
    public bool Schriftband1
    {
        get => _schriftband1;
        set => SetProperty(ref _schriftband1, value);
    }

    /// <summary>Darstellung des Schriftbands für Rechenlauf 2.</summary>
    public bool Schriftband2
    {
        get => _schriftband2;
        set => SetProperty(ref _schriftband2, value);
    }

    /// <summary>Darstellung des Schriftbands für Rechenlauf 3.</summary>
    public bool Schriftband3
    {
        get => _schriftband3;
        set => SetProperty(ref _schriftband3, value);
    }

    /// <summary>Darstellung des Schriftbands für Rechenlauf 4.</summary>
    public bool Schriftband4
    {
        get => _schriftband4;
        set => SetProperty(ref _schriftband4, value);
    }

    /// <summary>Darstellung des Maximums über alle Rechenläufe.</summary>
    public bool UseMaximum
    {
        // Shares its name with the definition property, so the re-raised event reaches bindings
        // and also triggers the refresh of the four checkbox-enabled flags.
        get => _definition.UseMaximum;
        set => _definition.UseMaximum = value;
    }

    /// <summary>Beschreibung der Hintergrund-Längsschnitte.</summary>
    public string? HintergrundLSDefinition
    {
        get => _definition.HintergrundLSDefinition;
        set => _definition.HintergrundLSDefinition = value;
    }

    /// <summary>Voller Längsschnitt im Hintergrund zeichnen.</summary>
    public bool HgLSDrawVollLaenge
    {
        get => _definition.HgLSDrawVollLaenge;
        set => _definition.HgLSDrawVollLaenge = value;
    }

    /// <summary>Hintergrund-Längsschnitt-Offset links.</summary>
    public double? HintergrundLSOffsetLinks
    {
        get => _definition.HintergrundLSOffsetLinks;
        set => _definition.HintergrundLSOffsetLinks = value;
    }

    /// <summary>Hintergrund-Längsschnitt-Offset rechts.</summary>
    public double? HintergrundLSOffsetRechts
    {
        get => _definition.HintergrundLSOffsetRechts;
        set => _definition.HintergrundLSOffsetRechts = value;
    }

    /// <summary>Aktiviert die Auswahl von Rechenlauf 1.</summary>
    public bool CheckboxRechenlauf1Enabled => !string.IsNullOrEmpty(Rechenlauf1) && !UseMaximum;

    /// <summary>Aktiviert die Auswahl von Rechenlauf 2.</summary>
    public bool CheckboxRechenlauf2Enabled => !string.IsNullOrEmpty(Rechenlauf2) && !UseMaximum;

    /// <summary>Aktiviert die Auswahl von Rechenlauf 3.</summary>
    public bool CheckboxRechenlauf3Enabled => !string.IsNullOrEmpty(Rechenlauf3) && !UseMaximum;

    /// <summary>Aktiviert die Auswahl von Rechenlauf 4.</summary>
    public bool CheckboxRechenlauf4Enabled => !string.IsNullOrEmpty(Rechenlauf4) && !UseMaximum;

    /// <summary>
    /// Gibt die Ressourcen frei.
    /// </summary>
    public void Dispose()
    {
        // Cancel comes before Dispose so that a waiting SelectNodesAsync sees the cancellation
        // through its token.
        _nodeSelectionCancellationTokenSource.Cancel();
        _nodeSelectionCancellationTokenSource.Dispose();

        // Unhooking both events stops the definition and the path from calling back into a
        // disposed view model.
        _definition.PropertyChanged -= DefinitionOnPropertyChanged;
        if (_path is not null)
        {
            _path.Changed -= PathOnChanged;
        }
    }

    /// <summary>
    /// Re-raises every definition change under the same name, then handles a few names that need
    /// more: a name change can enable display, a replaced path object is attached and shown, and
    /// run or maximum changes re-evaluate the checkbox flags. Changed is raised for every
    /// definition change.
    /// </summary>
    private void DefinitionOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        OnPropertyChanged(e.PropertyName);

        if (e.PropertyName == nameof(LaengsschnittDefinition.Name))
            ShowLaengsschnittCommand.NotifyCanExecuteChanged();

        // The ReferenceEquals check skips the writes this class makes itself through AttachPath
        // and SetPath, so only a path set from outside is re-attached.
        if (e.PropertyName == nameof(LaengsschnittDefinition.Pfad) && !ReferenceEquals(_definition.Pfad, _path))
        {
            AttachPath(_definition.Pfad ?? new LaengsschnittPfad());
            UpdatePanel(updateSelectionControls: true);
        }

        if (e.PropertyName is nameof(Rechenlauf1)
            or nameof(Rechenlauf2)
            or nameof(Rechenlauf3)
            or nameof(Rechenlauf4)
            or nameof(LaengsschnittDefinition.UseMaximum))
        {
            OnPropertyChanged(nameof(CheckboxRechenlauf1Enabled));
            OnPropertyChanged(nameof(CheckboxRechenlauf2Enabled));
            OnPropertyChanged(nameof(CheckboxRechenlauf3Enabled));
            OnPropertyChanged(nameof(CheckboxRechenlauf4Enabled));
        }

        RaiseChanged();
    }

    /// <summary>
    /// Moves the PathOnChanged subscription from the old path to the new one, then stores the new
    /// path in the definition if it is a different object. _path is set before the definition is
    /// written, so the resulting property event already sees them equal.
    /// </summary>
    private void AttachPath(LaengsschnittPfad path)
    {
        if (_path is not null)
        {
            _path.Changed -= PathOnChanged;
        }

        _path = path;
        if (!ReferenceEquals(_definition.Pfad, path))
        {
            _definition.Pfad = path;
        }

        _path.Changed += PathOnChanged;
    }

    /// <summary>
    /// Any change inside the path may alter whether the section can be shown, and it counts as a
    /// change of the whole view model.
    /// </summary>
    private void PathOnChanged(object? sender, EventArgs e)
    {
        ShowLaengsschnittCommand.NotifyCanExecuteChanged();
        RaiseChanged();
    }

    private void RaiseChanged()
    {
        Changed?.Invoke(this, EventArgs.Empty);
    }

    private bool HasElements()
    {
        return _path is not null && !_path.Empty;
    }

    /// <summary>
    /// True only for an index inside the current candidate list; the list can shrink after the
    /// index was set, so the count is checked again here.
    /// </summary>
    private bool CanAddFirst()
    {
        return SelectedIndexLeft >= 0 && SelectedIndexLeft < LinkeKanten.Count;
    }

    private bool CanAddLast()
    {
        return SelectedIndexRight >= 0 && SelectedIndexRight < RechteKanten.Count;
    }

    /// <summary>
    /// Showing requires both a non-empty path and a name that is not blank.
    /// </summary>
    private bool CanShowLaengsschnitt()
    {
        return HasElements() && !string.IsNullOrWhiteSpace(_definition.Name);
    }

    /// <summary>
    /// The add, remove and reverse handlers run inside ExecuteSafely, so an
    /// InvalidOperationException thrown for a duplicate or unconnected link ends up in an error
    /// box. After an add, the selection moves back to the first entry of the refilled list.
    /// </summary>
    private void AddFirst()
    {
        ExecuteSafely(() =>
        {
            AddLink(candidates: LinkeKanten, SelectedIndexLeft, first: true);
            ResetSelectedIndexLeft();
        });
    }

    private void AddLast()
    {
        ExecuteSafely(() =>
        {
            AddLink(candidates: RechteKanten, SelectedIndexRight, first: false);
            ResetSelectedIndexRight();
        });
    }

    private void AddAllFirst()
    {
        ExecuteSafely(() =>
        {
            AddLine(candidates: LinkeKanten, SelectedIndexLeft, first: true);
            ResetSelectedIndexLeft();
        });
    }

    private void AddAllLast()
    {
        ExecuteSafely(() =>
        {
            AddLine(candidates: RechteKanten, SelectedIndexRight, first: false);
            ResetSelectedIndexRight();
        });
    }

    private void RemoveFirst()
    {
        ExecuteSafely(() => RemoveLink(first: true));
    }

    private void RemoveLast()
    {
        ExecuteSafely(() => RemoveLink(first: false));
    }

    private void RemoveAll()
    {
        ExecuteSafely(() =>
        {
            _path?.RemoveAllLinks();
            UpdatePanel(updateSelectionControls: true);
        });
    }

    private void Reverse()
    {
        ExecuteSafely(() =>
        {
            _path?.ReverseLinks();
            UpdatePanel(updateSelectionControls: true);
        });
    }

    /// <summary>
    /// Appends one candidate link to the chosen end of the path. On an empty path the link becomes
    /// the whole path with both of its nodes. Otherwise the link must not already be in the path
    /// and must touch the current end node, whose other node becomes the new end. UpdatePanel then
    /// refreshes the lists.
    /// </summary>
    private void AddLink(ObservableCollection<string> candidates, int selectedIndex, bool first)
    {
        if (selectedIndex < 0 || selectedIndex >= candidates.Count)
        {
            return;
        }

        // The candidate name is resolved through the network view; an unknown name silently adds
        // nothing.
        var link = _netzansicht.GetNetzansichtLink(candidates[selectedIndex]);
        if (link is null)
        {
            return;
        }

        if (_path?.Empty == true)
        {
            // The link's own from and to direction sets the initial node order.
            _path.AddFirstLink(link.FromEvdaniaNode.Name, link.Name, link.ToEvdaniaNode.Name);
        }
        else
        {
            // Contains is the path's own list lookup, so whether "a" and "A" count as the same
            // link depends on that list; ValidatePath compares ignoring case.
            if (_path?.Kantenliste.Contains(link.Name) == true)
            {
                throw new InvalidOperationException(Resources.LaengsschnittEnthaeltDoppelteElemente);
            }

            // Links may be walked against their direction. With head node K1 and a link from K2 to
            // K1, adding at the start yields K2 as the new head.
            var node = GetOtherNode(first, link);
            if (node is null)
            {
                throw new InvalidOperationException(Resources.LaengsschnittPfadFehlerhaft);
            }

            _path?.AddLink(first, node.Name, link.Name);
        }

        UpdatePanel(updateSelectionControls: true);
    }

    /// <summary>
    /// Extends the chosen end along an unbranched chain. It adds the selected link and then keeps
    /// adding while the newly reached node has exactly one other link. Example: head K1, link L1
    /// from K1 to K2, and K2's only other link L2 to K3. Adding L1 at the head gives K2, then L2
    /// gives K3, and it stops where K3 has zero or several other links.
    /// </summary>
    private void AddLine(ObservableCollection<string> candidates, int selectedIndex, bool first)
    {
        if (selectedIndex < 0 || selectedIndex >= candidates.Count)
        {
            return;
        }

        if (_path?.Empty == true)
        {
            // On an empty path there is no end node to walk from, so only the single selected link
            // is added.
            AddLink(candidates, selectedIndex, first);
            return;
        }

        var link = _netzansicht.GetNetzansichtLink(candidates[selectedIndex]);
        // The loop also stops when the next link is already in the path, which prevents running
        // around a closed ring forever.
        while (link is not null && _path?.Kantenliste.Contains(link.Name) != true)
        {
            var node = GetOtherNode(first, link);
            if (node is null)
            {
                // A link that does not touch the current end ends the walk quietly here, whereas
                // AddLink throws in that case.
                break;
            }

            _path?.AddLink(first, node.Name, link.Name);
            var nextCandidates = _netzansicht.GetAllOtherLinksOfNode(node, link);
            // GetAllOtherLinksOfNode is given the reached node and the link just used. Zero or
            // several results, meaning a dead end or a branch, end the walk.
            link = nextCandidates != null && nextCandidates.Count == 1 ? _netzansicht.GetNetzansichtLink(nextCandidates.First()) : null;
        }

        UpdatePanel(updateSelectionControls: true);
    }

    private void RemoveLink(bool first)
    {
        // The panel is only rebuilt when the path reports that a link was removed.
        if (_path?.RemoveLink(first) == true)
        {
            UpdatePanel(updateSelectionControls: true);
        }
    }

    /// <summary>
    /// Returns the node at the far side of the link when the link touches the current head (first)
    /// or tail; otherwise null. Names are compared with ordinal, case-sensitive equality here.
    /// </summary>
    private IEvdaniaNetzansichtLSNode? GetOtherNode(bool first, IEvdaniaNetzansichtLSLink link)
    {
        var node = first ? _path?.FirstNode : _path?.LastNode;
        if (link.ToEvdaniaNode.Name == node)
        {
            return link.FromEvdaniaNode;
        }

        if (link.FromEvdaniaNode.Name == node)
        {
            return link.ToEvdaniaNode;
        }

        return null;
    }

    /// <summary>
    /// Clears the map selection, tells the user what to pick, then polls every 100 ms until
    /// getSelectedNode returns a non-empty name. The excludedNode is handed to the getter, so the
    /// end-node query receives the start node's name. A selection that yields no node is cleared
    /// and the user is told to pick a node instead.
    /// </summary>
    private async Task<string?> WaitForUserNodeSelectionAsync(string message, Func<string, string?> getSelectedNode, string excludedNode, CancellationToken cancellationToken)
    {
        ClearNetzansichtSelection();
        MessageBox.Show(message, Resources.AuswahlBenoetigt, MessageBoxButton.OK, MessageBoxImage.Information);

        while (!cancellationToken.IsCancellationRequested)
        {
            string? nodeName = getSelectedNode(excludedNode);
            if (!string.IsNullOrEmpty(nodeName))
            {
                return nodeName;
            }

            if (HasNetzansichtSelection())
            {
                ClearNetzansichtSelection();
                MessageBox.Show(@"Bitte einen Knoten auswählen.", Resources.AuswahlBenoetigt, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            // If the token is cancelled during the delay, Task.Delay throws
            // OperationCanceledException, which SelectNodesAsync catches; a cancellation seen at
            // the loop check returns null instead.
            await Task.Delay(100, cancellationToken);
        }

        return null;
    }

    /// <summary>
    /// Only the two known view types can report a selection; any other view counts as having none.
    /// </summary>
    private bool HasNetzansichtSelection()
    {
        if (_netzansicht is IViewerView viewerView)
        {
            return viewerView.ExistsSelection;
        }

        return _netzansicht is IGoViewNetzansicht goViewNetzansicht && goViewNetzansicht.SelectionCount > 0;
    }

    private void ClearNetzansichtSelection()
    {
        if (_netzansicht is IViewerView viewerView)
        {
            viewerView.NetzansichtClearSelection();
            return;
        }

        if (_netzansicht is IGoViewNetzansicht goViewNetzansicht)
        {
            goViewNetzansicht.NetzansichtClearSelection();
        }
    }

    /// <summary>
    /// Builds the path from the links currently selected in the map. They must form one unbranched
    /// chain or one closed ring, otherwise an error box appears and the path is left unchanged.
    /// </summary>
    private void SelectElements()
    {
        ExecuteSafely(() =>
        {
            if (!EnsureCurrentNetzansicht())
            {
                return;
            }

            var selectedLinks = GetSelectedLinks();
            if (selectedLinks.Count == 0)
            {
                MessageBox.Show(Resources.LaengsschnittKeineGrafischeAuswahl, Resources.Laengsschnitt);
                return;
            }

            if (!TryBuildOrderedPath(selectedLinks, out var orderedNodes, out var orderedLinks))
            {
                MessageBox.Show(Resources.LaengsschnittPfadFehlerhaft, Resources.Laengsschnitt);
                return;
            }

            SetPath(orderedNodes, orderedLinks);
        });
    }

    /// <summary>
    /// The path between two nodes the user selects in the network view, first the start and then the end node: of
    /// the paths HelperClassLaengsschnitt.GetListPaths finds, the one with the fewest links (as the older section
    /// window FrmLaengsschnitt picks it).
    /// </summary>
    private async Task SelectNodesAsync()
    {
        if (!EnsureCurrentNetzansicht())
        {
            return;
        }

        try
        {
            // The token comes from the field source that Dispose cancels, so closing the window
            // ends the wait.
            var token = _nodeSelectionCancellationTokenSource.Token;
            string? start = await WaitForUserNodeSelectionAsync(Resources.LaengsschnittStartknotenWaehlen, _netzansicht.GetSelectedStartNodeForLaengsschnitt, string.Empty, token);
            // The end node is only asked for when a start was picked; a cancelled start returns
            // null and skips the second prompt.
            string? ende = start is null ? null : await WaitForUserNodeSelectionAsync(Resources.LaengsschnittEndknotenWaehlen, _netzansicht.GetSelectedEndNodeForLaengsschnitt, start, token);
            if (ende is null)
            {
                return;
            }

            // The user's node picks are cleared before the path search so they do not remain
            // selected in the map.
            ClearNetzansichtSelection();
            ExecuteSafely(() =>
            {
                List<Netzpfad>? pfade = null;
                bool grenzeErreicht = false;
                var startNode = _netzansicht.GetNetzansichtNode(start!);
                var endNode = _netzansicht.GetNetzansichtNode(ende);
                if (startNode is not null && endNode is not null)
                {
                    // GetListPaths fills pfade through its ref argument; if either node name is
                    // unknown to the view it is not called, and pfade stays null.
                    HelperClassLaengsschnitt.GetListPaths(startNode, endNode, false, null, null, null, ref pfade, ref grenzeErreicht);
                }

                if (pfade is null || pfade.Count == 0)
                {
                    MessageBox.Show(Resources.LaengsschnittKeinPfad, Resources.Laengsschnitt);
                    return;
                }

                // OrderBy is stable, so among paths with equal link counts the first one found
                // wins.
                var kuerzester = pfade.OrderBy(pfad => pfad.listeKanten.Count).First();

                // The chosen path's node and link lists go through SetPath, which requires one
                // more node than links.
                SetPath(kuerzester.listeKnoten, kuerzester.listeKanten);
            });
        }
        catch (OperationCanceledException)
        {
            // The dialog was closed while it waited for a selection.
        }
    }

    /// <summary>
    /// Returns the names of the selected links for the two known view types, and an empty list for
    /// any other view.
    /// </summary>
    private List<string> GetSelectedLinks()
    {
        if (_netzansicht is IViewerView viewerView)
        {
            return viewerView.GetListSelected<MapLink>();
        }

        if (_netzansicht is IGoViewNetzansicht goViewNetzansicht)
        {
            return goViewNetzansicht.SelectedLinks.ToList();
        }

        return [];
    }

    /// <summary>
    /// Puts the selected links in chain order. Names are de-duplicated ignoring case, and unknown
    /// names are dropped. A node touched by more than two links means a branch and fails. There
    /// must be exactly two end nodes (an open chain) or none (a ring). The walk then starts at an
    /// end node and takes each link once.
    /// </summary>
    private bool TryBuildOrderedPath(IEnumerable<string> selectedLinkNames, out List<string> orderedNodes, out List<string> orderedLinks)
    {
        orderedNodes = [];
        orderedLinks = [];

        var links = selectedLinkNames
            .Where(name => !string.IsNullOrEmpty(name))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Select(name => _netzansicht.GetNetzansichtLink(name))
            .Where(link => link is not null)
            .Cast<IEvdaniaNetzansichtLSLink>()
            .ToList();

        // An empty or entirely unresolved selection gives no path.
        if (links.Count == 0)
        {
            return false;
        }

        var adjacency = new Dictionary<string, List<IEvdaniaNetzansichtLSLink>>(StringComparer.OrdinalIgnoreCase);
        foreach (var link in links)
        {
            AddAdjacent(adjacency, link.FromEvdaniaNode.Name, link);
            AddAdjacent(adjacency, link.ToEvdaniaNode.Name, link);
        }

        // Each node may join at most two selected links; three or more would make the path branch.
        if (adjacency.Values.Any(list => list.Count > 2))
        {
            return false;
        }

        // Example: links A (K1 to K2) and B (K3 to K2) give K1 and K3 one entry each and K2 two.
        // The walk starts at K1, takes A to K2, then B to K3, giving nodes K1, K2, K3 and links A,
        // B.
        var endNodes = adjacency.Where(pair => pair.Value.Count == 1).Select(pair => pair.Key).ToList();
        if (endNodes.Count != 0 && endNodes.Count != 2)
        {
            return false;
        }

        // For a ring with no end node, the walk starts at an arbitrary node and returns to it, so
        // the first and last node names are equal.
        string currentNode = endNodes.Count == 2 ? endNodes[0] : adjacency.Keys.First();
        var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        orderedNodes.Add(currentNode);

        while (used.Count < links.Count)
        {
            var nextLink = adjacency[currentNode].FirstOrDefault(link => !used.Contains(link.Name));
            // Selected links that are not connected to the part already walked leave some links
            // unused. For example, a chain plus a separate ring has two end nodes, but the walk
            // reaches a node with no unused link before all links are used.
            if (nextLink is null)
            {
                return false;
            }

            used.Add(nextLink.Name);
            orderedLinks.Add(nextLink.Name);
            // The next node is whichever side of the link is not the current node, so link
            // direction does not matter.
            currentNode = string.Equals(nextLink.FromEvdaniaNode.Name, currentNode, StringComparison.OrdinalIgnoreCase)
                ? nextLink.ToEvdaniaNode.Name
                : nextLink.FromEvdaniaNode.Name;
            orderedNodes.Add(currentNode);
        }

        // Each loop step adds one node and one link to the single start node, so this holds once
        // the loop has used every link.
        return orderedNodes.Count == orderedLinks.Count + 1;
    }

    private static void AddAdjacent(IDictionary<string, List<IEvdaniaNetzansichtLSLink>> adjacency, string node, IEvdaniaNetzansichtLSLink link)
    {
        if (!adjacency.TryGetValue(node, out var links))
        {
            links = [];
            adjacency.Add(node, links);
        }

        links.Add(link);
    }

    /// <summary>
    /// Replaces the path with a new object built from the given lists rather than editing the old
    /// one. AttachPath moves the event subscription to it and stores it in the definition, and
    /// UpdatePanel refreshes the display. A count mismatch throws, which ExecuteSafely shows as an
    /// error box.
    /// </summary>
    private void SetPath(IList<string> nodes, IList<string> links)
    {
        if (nodes is null || links is null || nodes.Count != links.Count + 1)
        {
            throw new InvalidOperationException(Resources.LaengsschnittPfadFehlerhaft);
        }

        var path = new LaengsschnittPfad();
        foreach (var node in nodes)
        {
            path.AddNode(node);
        }

        foreach (var link in links)
        {
            path.AddLink(link);
        }

        AttachPath(path);
        _definition.Pfad = path;
        UpdatePanel(updateSelectionControls: true);
        // Changed is raised here as well, since the new path is built before it is attached and
        // its own Changed events reach no listener.
        RaiseChanged();
    }

    /// <summary>
    /// Zooms the map view to the combined extent of the path's link geometries, then selects those
    /// links. ZoomCommand requires a non-empty path, which is why _path is dereferenced without a
    /// check.
    /// </summary>
    private void ZoomToPathInNetzansicht()
    {
        ExecuteSafely(() =>
        {
            if (!EnsureCurrentNetzansicht())
            {
                return;
            }

            if (_netzansicht is IViewerView viewerView)
            {
                var envelope = new Envelope();
                // Only IViewerView supports zooming; other views skip straight to the selection
                // below.
                foreach (var name in _path!.Kantenliste)
                {
                    var element = viewerView.GetElementByName(name, EObjekttyp.Kante);
                    Geometry? geometry = element?.GetGeometry();
                    if (geometry is not null && !geometry.IsEmpty)
                    {
                        envelope.ExpandToInclude(geometry.EnvelopeInternal);
                    }
                }

                // If no link has a non-empty geometry, the envelope stays null and the viewpoint
                // is left unchanged.
                if (!envelope.IsNull)
                {
                    // The margin is 5% of the larger side, at least 1. For a 200 by 50 envelope,
                    // the margin is 10 and the view becomes 220 by 70.
                    double margin = Math.Max(Math.Max(envelope.Width, envelope.Height) * 0.05, 1);
                    envelope.ExpandBy(margin);
                    // MinX and MaxY give the upper-left corner of the expanded envelope.
                    viewerView.SetViewpoint(envelope.MinX, envelope.MaxY, envelope.Width, envelope.Height);
                }
            }

            // The previous map selection is removed first, so only the path's links are
            // highlighted afterwards.
            _netzansicht.DeSelectAllLinksInNetzansicht();
            _netzansicht.SelectLinksInNetzansicht(_path!.Kantenliste.ToList());
        });
    }

    private void ShowLaengsschnitt()
    {
        ExecuteSafely(() =>
        {
            if (!EnsureCurrentNetzansicht())
            {
                return;
            }

            // ValidatePath also checks that the view still shows this definition's database, so a
            // path that is stale for the current map is rejected with the reason.
            if (!ValidatePath(out string? error))
            {
                MessageBox.Show(error, Resources.Laengsschnitt);
                return;
            }

            // ToList copies the node and link names, so the shown section is a snapshot that does
            // not change when the path is edited later.
            var laengsschnitt = new TypLaengsschnitt
            {
                Name = _definition.Name,
                Knotenliste = _path!.Knotenliste.ToList(),
                Kantenliste = _path.Kantenliste.ToList(),
            };

            _netzansicht.ShowLaengsschnitt(_definition.Id, laengsschnitt);
        });
    }

    private void CreateGroup()
    {
        ExecuteSafely(() =>
        {
            if (!EnsureCurrentNetzansicht())
            {
                return;
            }

            // A modal Windows Forms dialog owned by the main form asks for the group name and
            // comment; any result other than OK cancels, and using disposes the dialog either way.
            using var dialog = new FrmGruppeBezeichnung();
            if (dialog.ShowDialog(_netzansicht.Hauptformular) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            var laengsschnitt = new TypLaengsschnitt
            {
                Name = _definition.Name,
                Knotenliste = _path!.Knotenliste.ToList(),
                Kantenliste = _path.Kantenliste.ToList(),
            };

            _netzansicht.GroupLaengsschnitt(dialog.Gruppe, dialog.Kommentar, laengsschnitt);
        });
    }

    /// <summary>
    /// Returns true when the path fits the current network view, otherwise false with a user
    /// message in error. Checks run in order: active database, empty path (allowed), node count
    /// equal to link count plus one, no link repeated (ignoring case), and each link joining its
    /// two neighbouring nodes in either direction.
    /// </summary>
    internal bool ValidatePath(out string error)
    {
        error = string.Empty;

        if (!IsCurrentNetzansicht())
        {
            error = Resources.LaengsschnittNetzansichtNichtAktiv;
            return false;
        }

        // An empty path counts as valid; callers that need links check HasElements on their own.
        if (_path is null || _path.Empty)
        {
            return true;
        }

        if (_path.Knotenliste.Count != _path.Kantenliste.Count + 1)
        {
            error = Resources.LaengsschnittPfadFehlerhaft;
            return false;
        }

        if (_path.Kantenliste.Distinct(StringComparer.OrdinalIgnoreCase).Count() != _path.Kantenliste.Count)
        {
            error = Resources.LaengsschnittEnthaeltDoppelteElemente;
            return false;
        }

        for (int i = 0; i < _path.Kantenliste.Count; i++)
        {
            var link = _netzansicht.GetNetzansichtLink(_path.Kantenliste[i]);
            if (link is null)
            {
                error = Resources.LaengsschnittFehlerhafteKanten + @" " + _path.Kantenliste[i];
                return false;
            }

            // Link i must join nodes i and i+1. Path K1, K2 with link L1 passes whether L1 runs
            // from K1 to K2 or from K2 to K1.
            string from = _path.Knotenliste[i];
            string to = _path.Knotenliste[i + 1];
            bool forward = string.Equals(link.FromEvdaniaNode.Name, from, StringComparison.OrdinalIgnoreCase)
                && string.Equals(link.ToEvdaniaNode.Name, to, StringComparison.OrdinalIgnoreCase);
            bool reverse = string.Equals(link.FromEvdaniaNode.Name, to, StringComparison.OrdinalIgnoreCase)
                && string.Equals(link.ToEvdaniaNode.Name, from, StringComparison.OrdinalIgnoreCase);

            if (!forward && !reverse)
            {
                error = Resources.LaengsschnittPfadFehlerhaft;
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Like IsCurrentNetzansicht, but tells the user when the check fails; handlers return early on
    /// false.
    /// </summary>
    private bool EnsureCurrentNetzansicht()
    {
        if (IsCurrentNetzansicht())
        {
            return true;
        }

        MessageBox.Show(Resources.LaengsschnittNetzansichtNichtAktiv, Resources.Laengsschnitt);
        return false;
    }

    private bool IsCurrentNetzansicht()
    {
        // The view must report its database available. An empty stored database name accepts any
        // database; otherwise the names must match ignoring case.
        return _netzansicht.CheckIsDbAvailable()
            && (string.IsNullOrEmpty(_databaseName) || string.Equals(_databaseName, _netzansicht.DatenbankName, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Rebuilds the displayed link list and the end-node labels from _path and refreshes the path
    /// commands. When asked, it also refills both candidate lists and selects their first entries,
    /// which every caller in this class does.
    /// </summary>
    private void UpdatePanel(bool updateSelectionControls)
    {
        // Clearing and re-adding fires CollectionChanged, which already calls NotifyPathCommands,
        // so the explicit call below only repeats that refresh.
        LaengsschnittPfadKanten.Clear();
        if (_path is not null)
        {
            foreach (var name in _path.Kantenliste)
            {
                LaengsschnittPfadKanten.Add(name);
            }
        }

        FirstNode = _path is null || _path.Empty ? @"-" : _path.FirstNode;
        LastNode = _path is null || _path.Empty ? @"-" : _path.LastNode;
        NotifyPathCommands();

        if (!updateSelectionControls)
        {
            return;
        }

        FillSelectionControl(LinkeKanten, first: true);
        ResetSelectedIndexLeft();
        FillSelectionControl(RechteKanten, first: false);
        ResetSelectedIndexRight();
    }

    /// <summary>
    /// Fills the left (first) or right list with the links that can extend that end of the path.
    /// GetTail provides the end node and end link, and the view supplies the end node's other
    /// links. An end name the view does not know gives an empty list. Without a tail, the view is
    /// asked with null node and link.
    /// </summary>
    private void FillSelectionControl(ObservableCollection<string> candidates, bool first)
    {
        string? filter = first ? _searchLeft : _searchRight;

        string tailNode = string.Empty;
        string tailLink = string.Empty;
        IEnumerable<string>? names;
        if (_path is not null && _path.GetTail(first, ref tailNode, ref tailLink))
        {
            var currentNode = _netzansicht.GetNetzansichtNode(tailNode);
            var currentLink = _netzansicht.GetNetzansichtLink(tailLink);
            names = currentNode is null || currentLink is null
                ? Enumerable.Empty<string>()
                : _netzansicht.GetAllOtherLinksOfNode(currentNode, currentLink);
        }
        else
        {
            names = _netzansicht.GetAllOtherLinksOfNode(node: null, linkKnown: null);
        }

        // The list is cleared before the null check, so a view that returns no collection leaves
        // the list empty rather than stale.
        candidates.Clear();
        if (names is null)
        {
            return;
        }

        // The filter is a case-insensitive prefix, so "k1" matches "K12" but not "AK1". Matches
        // are sorted case-insensitively in the current culture.
        foreach (var name in names.Where(n => string.IsNullOrEmpty(filter) || n.StartsWith(filter, StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.CurrentCultureIgnoreCase))
        {
            candidates.Add(name);
        }
    }

    /// <summary>
    /// Preselects the first candidate so a single click adds it; an empty list gives -1, which
    /// disables the add commands.
    /// </summary>
    private void ResetSelectedIndexLeft()
    {
        SelectedIndexLeft = LinkeKanten.Count > 0 ? 0 : -1;
    }

    private void ResetSelectedIndexRight()
    {
        SelectedIndexRight = RechteKanten.Count > 0 ? 0 : -1;
    }

    /// <summary>
    /// Re-queries each command whose CanExecute reads the path, so buttons follow its emptiness and
    /// the definition name.
    /// </summary>
    private void NotifyPathCommands()
    {
        RemoveFirstCommand.NotifyCanExecuteChanged();
        RemoveLastCommand.NotifyCanExecuteChanged();
        RemoveAllCommand.NotifyCanExecuteChanged();
        ReverseCommand.NotifyCanExecuteChanged();
        ZoomCommand.NotifyCanExecuteChanged();
        ShowLaengsschnittCommand.NotifyCanExecuteChanged();
        GruppeErzeugenCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Catches every exception from a command handler and shows only its message in an error box;
    /// nothing is rethrown, so a failed step may leave earlier changes in place.
    /// </summary>
    private static void ExecuteSafely(Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, Resources.Laengsschnitt, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
