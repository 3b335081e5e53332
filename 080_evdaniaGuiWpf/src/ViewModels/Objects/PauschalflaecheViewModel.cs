/*
 * Edits a lump-sum area entity and keeps a bindable collection of sub-area view models in step
 * with its sub-area entities. The constructor wraps the existing sub-areas. After that, once the
 * area has a name, each add to or removal from SubFlaechen creates or deletes the matching entity
 * through the collection handler. Changes to the entity's properties are passed on to every
 * sub-area, and sub-area validation changes are raised as HasErrors notifications. Cleanup or
 * BeforeDelete detaches the collection handler, so later collection edits no longer touch
 * entities.
 */
namespace evdania.Gui.Wpf.ViewModels.Objects;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using evdania.Gui.Wpf.Properties;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;

internal partial class PauschalflaecheViewModel : ObjectsViewModelBase<PauschalflaecheDO>
{
    public ObservableCollection<SubFlaeche> SubFlaechen { get; set; }

    public override string HelpId
    {
        get
        {
            return EvdaniaHelpTopicId_HystemExtran.Pauschalflaeche;
        }
    }

    public PauschalflaecheViewModel(EvdaniaSystem system, PauschalflaecheDO pflaeche)
        : base(system, pflaeche)
    {
        SubFlaechen = [];

        // Existing sub-areas are added before CollectionChanged is subscribed, so wrapping them
        // does not create a second entity for each.
        foreach (var subFlaeche in _evdaniaObjekt.GetSubFlaechen())
        {
            var subFlaecheVm = new SubFlaeche(_system, _evdaniaObjekt, (PauschalSubFlaecheDO)subFlaeche, SubFlaechen);
            subFlaecheVm.ErrorsChanged += this.SubFlaeche_ErrorsChanged;
            SubFlaechen.Add(subFlaecheVm);
        }

        SubFlaechen.CollectionChanged += SubFlaechen_CollectionChanged;
    }

    public override void Cleanup()
    {
        // Detaching stops later collection edits from creating or deleting sub-area entities, and
        // BeforeDelete does the same.
        SubFlaechen.CollectionChanged -= SubFlaechen_CollectionChanged;
    }

    public override void BeforeDelete(EvdaniaObjektDO evdaniaObjekt)
    {
        SubFlaechen.CollectionChanged -= SubFlaechen_CollectionChanged;
    }

    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);

        switch (e.PropertyName)
        {
            // Both flags are derived from the name, so bindings must be told to read them again.
            case nameof(PauschalflaecheDO.Name):
                OnPropertyChanged(nameof(CanEditGrid));
                OnPropertyChanged(nameof(CanPickTargets));
                break;

            case nameof(PauschalflaecheDO.Flaeche):
                foreach (var subFlaeche in SubFlaechen)
                {
                    subFlaeche.UpdateFlaechenwerte();
                }

                break;

            case nameof(PauschalflaecheDO.Regenschreiber):
                foreach (var subFlaeche in SubFlaechen)
                {
                    subFlaeche.UpdateRegenschreiber();
                }

                break;

            // Sub-areas flagged as being deleted are gathered first and removed afterwards,
            // because removing from an ObservableCollection while enumerating it throws. Each
            // removal runs the collection handler, which deletes the entity.
            case "ListRefs":
                List<SubFlaeche> toRemove = [];

                foreach (var subFlaeche in SubFlaechen)
                {
                    if (subFlaeche.PauschalSubFlaecheIsBeeingDeleted)
                    {
                        toRemove.Add(subFlaeche);
                    }
                }

                foreach (var subFlaeche in toRemove)
                {
                    SubFlaechen.Remove(subFlaeche);
                }

                break;
        }
    }

    private void SubFlaechen_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Without a name, no entity is created or deleted. The warning is queued on the thread
        // pool and the method returns at once.
        if (string.IsNullOrEmpty(_evdaniaObjekt.Name))
        {
            System.Threading.ThreadPool.QueueUserWorkItem(x => System.Windows.MessageBox.Show(Resources.ErstNamenVergeben, Resources.Warnung, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning));
            return;
        }

        if (e.NewItems != null)
        {
            // Each new item gets a fresh sub-area entity, is bound to this area and is subscribed
            // for error changes.
            foreach (SubFlaeche subfl in e.NewItems)
            {
                var subFlaecheDO = _system.CreateEntity<PauschalSubFlaecheDO>();
                subfl.Init(_system, _evdaniaObjekt, subFlaecheDO, SubFlaechen);
                subfl.CreateFlaeche();
                subFlaecheDO.PauschalflaecheRef = _evdaniaObjekt;

                subfl.ErrorsChanged += this.SubFlaeche_ErrorsChanged;
            }
        }
        else if (e.OldItems != null)
        {
            foreach (SubFlaeche subfl in e.OldItems)
            {
                // Unsubscribing before Delete leaves no handler attached to the removed view
                // model.
                subfl.ErrorsChanged -= this.SubFlaeche_ErrorsChanged;
                subfl.Delete();
            }
        }
    }

    private void SubFlaeche_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
    {
        // A validation change in any sub-area makes bindings query HasErrors again.
        this.OnPropertyChanged(nameof(HasErrors));
    }

    public PauschalflaecheDO? Pauschalflaeche
    {
        get
        {
            return this._evdaniaObjekt;
        }
    }

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void PickPolygon(object? parameter)
    {
        // Nothing happens when the owner does not implement IGipsNetzansichtOwner.
        if (_netzansichtOwner is IGipsNetzansichtOwner netzansichtOwner)
        {
            netzansichtOwner.SetPolygonGeometry(_evdaniaObjekt);
        }
    }

    [CommunityToolkit.Mvvm.Input.RelayCommand]
    private void PickEntwaesserungsziele(object? parameter)
    {
        // Each selected pipe becomes one sub-area with an equal share, so three pipes give 100 / 3
        // ≈ 33.33 percent each. An empty selection adds nothing and never divides.
        var selected = _netzansichtOwner.SelectionAsIdList(nameof(RohrDO)).ToList();

        foreach (var rohrId in selected)
        {
            var rohr = _system.GetById<RohrDO>(rohrId);
            var sfl = new SubFlaeche();
            // Adding first lets the collection handler create and bind the entity before Ziel and
            // FlaecheProzent are set.
            SubFlaechen.Add(sfl);
            sfl.Ziel = rohr.Name;
            sfl.FlaecheProzent = 1.0 / selected.Count * 100.0;
        }
    }

    public List<EnumWithName> RwbTypMitNullListe
    {
        get
        {
            return this._system.GetEnumListeFunction("ERegenwasserbehandlungTyp", true);
        }
    }

    public List<AbflussParameterDO> AbflussparameterListe
    {
        get
        {
            return this._system.GetList<AbflussParameterDO>();
        }
    }

    public bool CanEditGrid
    {
        get
        {
            // True only once the name is set (not null, empty or whitespace), since the sub-area
            // handler refuses every change before; CanPickTargets follows it.
            return !string.IsNullOrEmpty(_evdaniaObjekt.Name?.Trim());
        }
    }

    public bool CanPickTargets => CanEditGrid;

    public bool IsGips => this._system.IsGips;
}
