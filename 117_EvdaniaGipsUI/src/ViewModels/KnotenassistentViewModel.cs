/*
 * View model for a dialog that chooses which node kinds (MW, SW, RW, storage, infiltration and
 * outlet shafts) get heights, from terrain or cover levels, optionally only where empty, and which
 * group they belong to. The constructor fills the group list once and subscribes to its own
 * PropertyChanged so the shaft checkboxes stay linked. OkCommand is enabled only for a valid
 * combination; Ok and Cancel set DialogResult and then call the Close delegate, which the owner
 * must assign before either command runs. The caller reads the checkbox properties, the new-group
 * fields and Gruppenzugehoerigkeit afterwards.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.UI.Properties;
using Evdania.Gui.Controls;

namespace Evdania.Gips.UI.ViewModels;

public class KnotenassistentViewModel : INotifyPropertyChanged
{
    #region Fields

    private bool _doGelaende;

    private bool _doGelaendeNurLeere;

    private bool _doDeckel;

    private bool _doDeckelNurLeere;

    private bool _doSchaechte;

    private bool _doMW;

    private bool _doSW;

    private bool _doRW;

    private bool _doSpeicherschaechte;

    private bool _doVersickerungselemente;

    private bool _doAuslassschaechte;

    private bool _gruppeErzeugen;

    private string _nameNeueGruppe;

    private string _kommentarNeueGruppe;

    private ExtranSystem _extranSystem;
    /// <summary>
    /// Re-entrancy guard for the PropertyChanged handler, which itself sets linked properties and
    /// raises further notifications.
    /// </summary>
    private bool _propertyChanging;

    #endregion

    #region Properties

    public bool DoGelaende
    {
        get { return _doGelaende; }
        set
        {
            _doGelaende = value;
            OnPropertyChanged();
        }
    }

    public bool DoGelaendeNurLeere
    {
        get { return _doGelaendeNurLeere; }
        set
        {
            _doGelaendeNurLeere = value;
            OnPropertyChanged();
        }
    }

    public bool DoDeckel
    {
        get { return _doDeckel; }
        set
        {
            _doDeckel = value;
            OnPropertyChanged();
        }
    }

    public bool DoDeckelNurLeere
    {
        get { return _doDeckelNurLeere; }
        set
        {
            _doDeckelNurLeere = value;
            OnPropertyChanged();
        }
    }

    public bool DoSchaechte
    {
        get { return _doSchaechte; }
        set
        {
            _doSchaechte = value;
            OnPropertyChanged();
        }
    }

    public bool DoMW
    {
        get { return _doMW; }
        set
        {
            _doMW = value;
            OnPropertyChanged();
        }
    }

    public bool DoSW
    {
        get { return _doSW; }
        set
        {
            _doSW = value;
            OnPropertyChanged();
        }
    }

    public bool DoRW
    {
        get { return _doRW; }
        set
        {
            _doRW = value;
            OnPropertyChanged();
        }
    }

    public bool DoSpeicherschaechte
    {
        get { return _doSpeicherschaechte; }
        set
        {
            _doSpeicherschaechte = value;
            OnPropertyChanged();
        }
    }

    public bool DoVersickerungselemente
    {
        get { return _doVersickerungselemente; }
        set
        {
            _doVersickerungselemente = value;
            OnPropertyChanged();
        }
    }

    public bool DoAuslassschaechte
    {
        get { return _doAuslassschaechte; }
        set
        {
            _doAuslassschaechte = value;
            OnPropertyChanged();
        }
    }

    public bool GruppeErzeugen
    {
        get { return _gruppeErzeugen; }
        set
        {
            _gruppeErzeugen = value;
            OnPropertyChanged();
        }
    }

    public string NameNeueGruppe
    {
        get { return _nameNeueGruppe; }
        set 
        {
            _nameNeueGruppe = value;
            OnPropertyChanged();
        }
    }

    public string KommentarNeueGruppe
    {
        get { return _kommentarNeueGruppe; }
        set 
        { 
            _kommentarNeueGruppe = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Plain auto-property with no change notification; Gruppenzugehoerigkeit reads it on demand.
    /// </summary>
    public ComboBoxItem AusgewaehlteGruppe { get; set; }

    public ICommand OkCommand { get; }

    public ICommand AbbrechenCommand { get;}

    public ICommand HilfeCommand { get;}
    public Action Close { get; internal set; }
    public DialogResult DialogResult { get; private set; }

    /// <summary>
    /// Filled only in the constructor; index 0 is always the blank entry.
    /// </summary>
    public ObservableCollection<ComboBoxItem> Gruppen { get; } = new();

    #endregion

    #region Constructor

    public KnotenassistentViewModel(ExtranSystem extranSystem) 
    {
        _extranSystem = extranSystem;
        OkCommand = new RelayCommand((_) => CanExecuteOk(), (_) => Ok());
        AbbrechenCommand = new RelayCommand((_) => Cancel());
        HilfeCommand = new RelayCommand((_) => Help());
        FillGroups();
        
        // Subscribed before the two defaults below are set, so those assignments also run through
        // the handler, which just re-raises the four shaft notifications.
        PropertyChanged += KnotenassistentViewModel_PropertyChanged;
        // Default group name is the resource text, a space and the current time in the current
        // culture's default format.
        NameNeueGruppe = Resources.KnotenassistentZuordnungHoehen + " " + DateTime.Now.ToString();
        KommentarNeueGruppe = Resources.KnotenassistentGruppeAutomatischErzeugt;
    }

    /// <summary>
    /// Keeps DoSchaechte as a master switch for DoMW, DoRW and DoSW: setting it copies its value to
    /// all three, and clearing any one of them clears it. Ticking all three again does not set
    /// DoSchaechte back to true. The setters called here re-enter this handler, and the guard makes
    /// those nested calls return at once. For example, DoSchaechte = true sets the three flags,
    /// their nested events are ignored, and then the four notifications below are raised once. The
    /// notifications go out for any property change, including the group name.
    /// </summary>
    private void KnotenassistentViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (_propertyChanging)
        {
            return;
        }

        _propertyChanging = true;
        switch (e.PropertyName)
        {
            case nameof(DoSchaechte):
                DoMW = DoSchaechte;
                DoRW = DoSchaechte;
                DoSW = DoSchaechte;
                break;
            case nameof(DoRW):
                if (!DoRW)
                {
                    DoSchaechte = false;
                }
                break;
            case nameof(DoSW):
                if (!DoSW)
                {
                    DoSchaechte = false;
                }
                break;
            case nameof(DoMW):
                if (!DoMW)
                {
                    DoSchaechte = false;
                }
                break;
        }

        OnPropertyChanged(nameof(DoSchaechte));
        OnPropertyChanged(nameof(DoRW));
        OnPropertyChanged(nameof(DoSW));
        OnPropertyChanged(nameof(DoMW));

        _propertyChanging = false;
    }

    private void FillGroups()
    {
        // The direct cast throws InvalidCastException if the system passed in is not a
        // EvdaniaSystem.
        var gruppen = _extranSystem.GetList<GruppeDO>();
        // Blank entry with a null Tag, so choosing it makes Gruppenzugehoerigkeit return null,
        // meaning no group.
        Gruppen.Add(new ComboBoxItem { Name = "", Content = "", Tag = null });
        foreach (var g in gruppen)
        {
            var gruppe = new ComboBoxItem() { Content = g.Name, Tag = g };
            Gruppen.Add(gruppe);
        }
    }

    #endregion

    #region Ergebnisse

    /// <summary>
    /// Null when nothing is selected or the blank entry is chosen; otherwise the GruppeDO stored in
    /// the item's Tag by FillGroups.
    /// </summary>
    public GruppeDO Gruppenzugehoerigkeit
    {
        get
        {
            if (AusgewaehlteGruppe is null)
            {
                return null;
            }
            if (AusgewaehlteGruppe.Tag is GruppeDO gruppe)
            {
                return gruppe;
            }
            return null;
        }
    }

    #endregion

    #region Commands

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private void Ok() 
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Needs at least one element kind and at least one height source. DoSW with DoDeckel gives
    /// true; DoSpeicherschaechte without DoGelaende or DoDeckel gives false. The NurLeere flags
    /// have no effect here. RelayCommand re-evaluates this through CommandManager.RequerySuggested.
    /// </summary>
    private bool CanExecuteOk()
    {
        bool canCreateElements = DoMW || DoSW || DoRW || DoSpeicherschaechte || DoVersickerungselemente || DoAuslassschaechte;
        bool setLevelForElement = DoGelaende || DoDeckel;
        return canCreateElements && setLevelForElement; 
    }

    private void Cancel()
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void Help()
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsHoehenmodellKnotenassistent);
    }

    #endregion
}
