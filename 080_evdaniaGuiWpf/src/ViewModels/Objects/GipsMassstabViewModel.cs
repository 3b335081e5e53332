/*
 * Edits one GipsMassstabDO in a dialog. The constructor takes the editor manager from the static
 * holder, gets a Massstab manager from it, and fills the list of every Massstab name in the
 * system. Choosing another name in SelectedName hands that object to the dialog through the
 * properties given to Init(properties), so that call must come before any name change. Ticking
 * IsAktiv asks the manager to make this object the active one. Each editable field forwards to the
 * wrapped object and brackets every real change with started and finished notifications.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace evdania.Gui.Wpf.ViewModels.Objects;

internal partial class GipsMassstabViewModel : ObjectsViewModelBase<GipsMassstabDO>
{
    /// <summary>
    /// Set from the manager at the end of InitMassstab, and from this object's name when it becomes
    /// active.
    /// </summary>
    [ObservableProperty] private string _aktiverMassstabName;
    /// <summary>
    /// Names of all GipsMassstabDO objects in the system, filled only in InitMassstab, so later
    /// additions or renames do not show up.
    /// </summary>
    [ObservableProperty] private ObservableCollection<string> _gipsMassstabNamen;
    /// <summary>
    /// Backing value for IsAktiv; starts false and only the manager's result in the setter changes
    /// it, so nothing here sets it back to false.
    /// </summary>
    private bool _isAktiv;

    /// <summary>
    /// The manager from EditorManager when it has one, otherwise a new instance that Init creates
    /// for this view model alone.
    /// </summary>
    private GipsMassstab _massstabMan;

    /// <summary>
    /// Null until Init(properties) runs; SelectedName's setter dereferences it whenever the new
    /// name differs.
    /// </summary>
    private IObjectDialogViewModelProperties _properties;

    public GipsMassstabDO GipsLayer => EvdaniaObjekt;


    /// <summary>
    /// Base construction runs first, so EvdaniaObjekt and EditorManager are set before Init reads
    /// them.
    /// </summary>
    public GipsMassstabViewModel(EvdaniaSystem system, GipsMassstabDO obj) : base(system, obj)
    {
        HeaderConfiguration.ShowCommentField = false;
        HeaderConfiguration.ShowNameField = false;

        // Must be set before Init, which reads EditorManager.GipsMassstab.
        EditorManager = StaticEditorManagerHolder.EditorManager;

        Init();
    }


    public bool IsAktiv
    {
        get => _isAktiv;
        set
        {
            // Only a change to true acts. Setting false is ignored, yet PropertyChanged still
            // fires so a bound control reads back the stored value and stays ticked.
            if (value != _isAktiv && value)
            {
                // The manager's return value becomes the state, so if it returns false IsAktiv
                // stays false.
                _isAktiv = _massstabMan.SetActiveMassstabDo(EvdaniaObjekt);
                AktiverMassstabName = EvdaniaObjekt.MassstabName;
            }

            OnPropertyChanged(nameof(IsAktiv));
        }
    }

    public string SelectedName
    {
        get => EvdaniaObjekt.MassstabName;
        set
        {
            if (EvdaniaObjekt.MassstabName != value)
            {
                // Switches the dialog to the object whose MassstabName matches; this view model
                // keeps its own object and changes nothing on it.
                _properties.SelectedObject = EvdaniaObjekt.EvdaniaSystem.GetList<GipsMassstabDO>()
                    .Find(ent => ent.MassstabName == value);
            }
        }
    }

    public override string HelpId => EvdaniaHelpTopicId_Gesamt.GipsMassstab;

    private void Init()
    {
        _massstabMan = EditorManager.GipsMassstab ?? new GipsMassstab((EvdaniaObjekt.EvdaniaSystem as ExtranSystem)!);
        // Applies to whichever manager is used, including the shared one from EditorManager.
        _massstabMan.throwNow = false;

        InitMassstab();
    }

    private void InitMassstab()
    {
        GipsMassstabNamen = new ObservableCollection<string>(
            EvdaniaObjekt.EvdaniaSystem.GetList<GipsMassstabDO>().Select(ent => ent.MassstabName));

        // The name equals the current one, so the setter does nothing and does not touch
        // _properties, which is still null here.
        SelectedName = EvdaniaObjekt.MassstabName;
        // Example: if the manager already reports this object as active, the setter sees true
        // against the initial false and calls SetActiveMassstabDo again for it.
        IsAktiv = _massstabMan.GetActiveMassstabDo() == EvdaniaObjekt;
        // Overwrites anything the IsAktiv setter wrote, so after init this field holds the
        // manager's name.
        AktiverMassstabName = _massstabMan.ActiveMassstabName;
    }

    public override void Init(IObjectDialogViewModelProperties properties)
    {
        base.Init(properties);
        // Stored after base.Init so later SelectedName changes can redirect the dialog.
        _properties = properties;
    }

    #region BusinessObject Properties

    /// <summary>
    /// Every setter below follows one pattern: equal values raise nothing; otherwise announce the
    /// start, write to the data object, raise PropertyChanged, then announce the end. For the
    /// nullable Divisor, null against a number counts as a change.
    /// </summary>
    public int? Divisor
    {
        get => EvdaniaObjekt.Divisor;
        set
        {
            if (EvdaniaObjekt.Divisor != value)
            {
                NotifyPropertyChangeStarted(nameof(Divisor));

                EvdaniaObjekt.Divisor = value;
                OnPropertyChanged(nameof(Divisor));

                NotifyPropertyChangeFinished(nameof(Divisor));
            }
        }
    }

    public double XOffset
    {
        get => EvdaniaObjekt.XOffset;
        set
        {
            if (EvdaniaObjekt.XOffset != value)
            {
                NotifyPropertyChangeStarted(nameof(XOffset));

                EvdaniaObjekt.XOffset = value;
                OnPropertyChanged(nameof(XOffset));

                NotifyPropertyChangeFinished(nameof(XOffset));
            }
        }
    }

    public double YOffset
    {
        get => EvdaniaObjekt.YOffset;
        set
        {
            if (EvdaniaObjekt.YOffset != value)
            {
                NotifyPropertyChangeStarted(nameof(YOffset));

                EvdaniaObjekt.YOffset = value;
                OnPropertyChanged(nameof(YOffset));

                NotifyPropertyChangeFinished(nameof(YOffset));
            }
        }
    }

    public double Texthoehe
    {
        get => EvdaniaObjekt.Texthoehe;
        set
        {
            if (EvdaniaObjekt.Texthoehe != value)
            {
                NotifyPropertyChangeStarted(nameof(Texthoehe));

                EvdaniaObjekt.Texthoehe = value;
                OnPropertyChanged(nameof(Texthoehe));

                NotifyPropertyChangeFinished(nameof(Texthoehe));
            }
        }
    }

    public double Pfeillaenge
    {
        get => EvdaniaObjekt.Pfeillaenge;
        set
        {
            if (EvdaniaObjekt.Pfeillaenge != value)
            {
                NotifyPropertyChangeStarted(nameof(Pfeillaenge));

                EvdaniaObjekt.Pfeillaenge = value;
                OnPropertyChanged(nameof(Pfeillaenge));

                NotifyPropertyChangeFinished(nameof(Pfeillaenge));
            }
        }
    }

    /// <summary>
    /// Read-only; SelectedName picks another object instead of renaming this one.
    /// </summary>
    public string MassstabName => EvdaniaObjekt.MassstabName;

    public string PostfixMassstabName
    {
        get => EvdaniaObjekt.PostfixMassstabName;
        set
        {
            if (EvdaniaObjekt.PostfixMassstabName != value)
            {
                NotifyPropertyChangeStarted(nameof(PostfixMassstabName));

                EvdaniaObjekt.PostfixMassstabName = value;
                OnPropertyChanged(nameof(PostfixMassstabName));

                NotifyPropertyChangeFinished(nameof(PostfixMassstabName));
            }
        }
    }

    public double Profil
    {
        get => EvdaniaObjekt.Profil;
        set
        {
            if (EvdaniaObjekt.Profil != value)
            {
                NotifyPropertyChangeStarted(nameof(Profil));

                EvdaniaObjekt.Profil = value;
                OnPropertyChanged(nameof(Profil));

                NotifyPropertyChangeFinished(nameof(Profil));
            }
        }
    }

    public double Kreisdurchmesser
    {
        get => EvdaniaObjekt.Kreisdurchmesser;
        set
        {
            if (EvdaniaObjekt.Kreisdurchmesser != value)
            {
                NotifyPropertyChangeStarted(nameof(Kreisdurchmesser));

                EvdaniaObjekt.Kreisdurchmesser = value;
                OnPropertyChanged(nameof(Kreisdurchmesser));

                NotifyPropertyChangeFinished(nameof(Kreisdurchmesser));
            }
        }
    }

    public double Block
    {
        get => EvdaniaObjekt.Block;
        set
        {
            if (EvdaniaObjekt.Block != value)
            {
                NotifyPropertyChangeStarted(nameof(Block));

                EvdaniaObjekt.Block = value;
                OnPropertyChanged(nameof(Block));

                NotifyPropertyChangeFinished(nameof(Block));
            }
        }
    }

    public DateTime LastModified
    {
        get => EvdaniaObjekt.LastModified;
        set
        {
            if (EvdaniaObjekt.LastModified != value)
            {
                NotifyPropertyChangeStarted(nameof(LastModified));

                EvdaniaObjekt.LastModified = value;
                OnPropertyChanged(nameof(LastModified));

                NotifyPropertyChangeFinished(nameof(LastModified));
            }
        }
    }

    /// <summary>
    /// Record state and object kind are shown but cannot be edited here.
    /// </summary>
    public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;
    public string Objektart => EvdaniaObjekt.Objektart;

    public AcceptPendingChangeHandler PendingChange
    {
        get => EvdaniaObjekt.PendingChange;
        set
        {
            if (EvdaniaObjekt.PendingChange != value)
            {
                NotifyPropertyChangeStarted(nameof(PendingChange));

                EvdaniaObjekt.PendingChange = value;
                OnPropertyChanged(nameof(PendingChange));

                NotifyPropertyChangeFinished(nameof(PendingChange));
            }
        }
    }

    #endregion
}
