/*
 * Presents a DrosselDO edge to WPF. It shows either the function parameters or a table, depending
 * on the object's Typ, and takes the water-level column header from TypWasserstandEnum. It also
 * mirrors the object's Tabelle into TabelleView through a mediator. When entity properties change,
 * OnEntityPropertyChanged raises notifications for these derived properties so bindings refresh.
 */
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System.Windows;
using Evdania.Basestructures;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[CsbViewModel(typeof(DrosselDO))]
partial class DrosselViewModel : KantenViewModelBase<DrosselDO>
{
    private readonly TabelleViewMediator<double, double> _tabelleViewMeditator;

    public FullyObservableCollection<EvdaniaTableEntry<double, double>> TabelleView { get; } = new();

    public DrosselViewModel(EvdaniaSystem system, DrosselDO kante)
        : base(system, kante)
    {
        // The mediator reads and writes Tabelle through these two delegates and keeps TabelleView
        // in step with it.
        _tabelleViewMeditator = new TabelleViewMediator<double, double>(() => Tabelle, tabelle => Tabelle = tabelle, TabelleView, false);
    }

    public override string HelpId => Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.DrosselnDefinieren;

    public Visibility VisibilityFunktionsparameter =>
        EvdaniaObjekt.Typ == EDrossel.Funktional ? Visibility.Visible : Visibility.Collapsed;

    public Visibility VisibilityTabelle =>
        EvdaniaObjekt.Typ == EDrossel.Tabellarisch ? Visibility.Visible : Visibility.Collapsed;

    public string HeaderSpalteWasserstand =>
        EvdaniaObjekt.TypWasserstandEnum == DrosselDO.ETypWasserstand.Druckdifferenz
            ? Resources.WasserstandsDifferenzMeter
            : Resources.DrosselwasserstandObenMeter;

    protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);

        // A Typ change affects both visibilities: Funktional shows only the parameters,
        // Tabellarisch only the table, and any other type collapses both.
        if (e.PropertyName == nameof(EvdaniaObjekt.Typ))
        {
            OnPropertyChanged(nameof(VisibilityFunktionsparameter));
            OnPropertyChanged(nameof(VisibilityTabelle));
        }

        if (e.PropertyName == nameof(EvdaniaObjekt.TypWasserstandEnum))
        {
            OnPropertyChanged(nameof(HeaderSpalteWasserstand));
            // Returning early skips the Tabelle check, which cannot match once the name equals
            // TypWasserstandEnum.
            return;
        }

        if (e.PropertyName == nameof(EvdaniaObjekt.Tabelle))
        {
            // Rebuilds the bound rows whenever the entity's table changes.
            _tabelleViewMeditator.UpdateTabelleView();
        }
    }


    protected override bool SetSchachtOben(string schachtOben)
    {
        // Accepts any shaft name without checks and always reports success.
        SchachtOben = schachtOben;
        return true;
    }

    protected override bool SetSchachtUnten(string schachtUnten)
    {
        SchachtUnten = schachtUnten;
        return true;
    }
}
