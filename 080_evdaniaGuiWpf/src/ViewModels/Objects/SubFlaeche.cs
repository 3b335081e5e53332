/*
 * Wraps one PauschalSubFlaecheDO of a PauschalflaecheDO as a bindable row, and creates, relinks
 * and deletes the FlaecheDO and RegenwasserbehandlungDO it points to as the user edits it. Init
 * must run before use: it stores the system, the parent, the record and the row list shared with
 * sibling rows, and subscribes the object to its own PropertyChanged. Setters raise notifications,
 * and SubFlaeche_PropertyChanged reacts to them. A FlaecheProzent change recalculates Groesse from
 * the parent's Flaeche, a TypRWB change runs AssignRWB, and a Ziel change may detach a shared
 * treatment. The shared row list is searched to reuse a treatment with the same Haltung and type,
 * and to pick names that are not yet taken.
 */
using CommunityToolkit.Mvvm.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using evdania.Gui.Wpf.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    public partial class SubFlaeche : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Implementation INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this without
        /// arguments.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public List<string> MenuNames { get; set; }
        #endregion

        #region Fields
        private PauschalflaecheDO _pflaeche;
        private PauschalSubFlaecheDO _psubFlaeche;
        /// <summary>
        /// List of all rows of the same parent, which includes this one. GetListRwbs and GetNewName
        /// scan it.
        /// </summary>
        private ObservableCollection<SubFlaeche> _subFlaechListe;
        private EvdaniaSystem _system;
        protected double _FlaecheProzent;
        /// <summary>
        /// Backing field of TypRWB. Null means the area has no treatment.
        /// </summary>
        protected ERegenwasserbehandlungTyp? _RwbTyp;
        #endregion

        #region Properties
        /// <summary>
        /// Also true when no record is attached, so a row without a record counts as being deleted.
        /// </summary>
        public bool PauschalSubFlaecheIsBeeingDeleted
        {
            get { return _psubFlaeche == null || _psubFlaeche.IsBeingDeleted; }
        }
        #endregion

        /// <summary>
        /// The generated KontextMenuRwbCommand is enabled by CanShowRWB. The TypRWB setter
        /// refreshes that enabled state.
        /// </summary>
        [RelayCommand(CanExecute = "CanShowRWB")]
        private void KontextMenuRwb(object parameter)
        {
            if (_psubFlaeche != null && _psubFlaeche.FlaecheRef != null && _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null)
            {
                _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.ShowDialog();
            }
        }
        [RelayCommand(CanExecute = "CanShowFlaeche")]
        private void KontextMenuFlaeche(object parameter)
        {
            if (_psubFlaeche != null && _psubFlaeche.FlaecheRef != null)
            {
                _psubFlaeche.FlaecheRef.ShowDialog();
            }
        }

        private bool CanShowRWB()
        {
            return _psubFlaeche != null && _psubFlaeche.FlaecheRef != null && _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null;
        }
        private bool CanShowFlaeche()
        {
            return _psubFlaeche != null && _psubFlaeche.FlaecheRef != null;
        }

        #region Properties to Show
        public int Id { get; set; }

        /// <summary>
        /// Reads 0 when there is no parent or no area. The setter needs FlaecheRef to be non-null,
        /// and it notifies and raises ErrorsChanged only when the size actually changes.
        /// </summary>
        public double Groesse
        {
            get
            {
                if (_pflaeche == null) { return 0; }
                if (FlaecheRef == null) { return 0; }
                return FlaecheRef.Groesse;
            }
            set
            {
                if (FlaecheRef.Groesse != value)
                {
                    FlaecheRef.Groesse = value;
                    NotifyPropertyChanged();
                    OnErrorsChanged();
                }
            }
        }

        /// <summary>
        /// Percent share of the parent's area, stored on the record. The setter ignores calls when
        /// there is no record and clamps negative values to 0. On a change it revalidates the
        /// parent, and the PropertyChanged handler then recalculates Groesse through CalcFlaeche.
        /// </summary>
        public double FlaecheProzent
        {
            get
            {
                if (_psubFlaeche == null) { return 0; }
                return _psubFlaeche.AnteilFlaeche;
            }
            set
            {
                if (_psubFlaeche == null) { return; }
                if (value < 0) { value = 0; }
                if (_psubFlaeche.AnteilFlaeche != value)
                {
                    _psubFlaeche.AnteilFlaeche = value;
                    _pflaeche.ValidateClass();
                    NotifyPropertyChanged();
                    OnErrorsChanged();
                }
            }
        }

        /// <summary>
        /// With no TypRWB the target is the area's Haltung. With a type, it is the linked
        /// treatment's Haltung, falling back to the area's when no treatment is linked.
        /// </summary>
        public string Ziel
        {
            get
            {
                if (_psubFlaeche == null || _psubFlaeche.FlaecheRef == null) { return string.Empty; }

                if (TypRWB == null)
                {
                    return _psubFlaeche.FlaecheRef.Haltung;
                }
                if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null)
                {
                    return _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.Haltung;
                }
                return _psubFlaeche.FlaecheRef.Haltung;
            }
            set
            {
                // Creates the area on demand, which requires a record. Then the new target goes
                // either to the area or to its treatment.
                if (_psubFlaeche.FlaecheRef == null)
                {
                    CreateFlaeche();
                }
                if (TypRWB == null)
                {
                    _psubFlaeche.FlaecheRef.Haltung = value;
                }
                else
                {
                    if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null)
                    {
                        // A treatment shared by several areas is not moved. Only this area's
                        // Haltung changes, and the Ziel branch of SubFlaeche_PropertyChanged then
                        // detaches the shared treatment and lets AssignRWB find or create one at
                        // the new target.
                        if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.ListRefs.Count > 1)
                        {
                            _psubFlaeche.FlaecheRef.Haltung = value;
                            _psubFlaeche.FlaecheRef.Validate();
                        }
                        else
                        {
                            _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.Haltung = value;
                            _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.Validate();
                        }
                    }
                }
                NotifyPropertyChanged();
                OnErrorsChanged();
            }
        }

        /// <summary>
        /// Raises the ErrorsChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnErrorsChanged([CallerMemberName] string propertyName = "")
        {
            // Bindings react by calling GetErrors, which returns messages only for Ziel or the
            // empty name.
            if (ErrorsChanged != null)
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The getter yields null when there is no area or no parameter set. The setter creates the
        /// area first and assigns the parameter set by name. No change notification is raised.
        /// </summary>
        public string Abflussparameter
        {
            get
            {
                return FlaecheRef?.ParametersatzRef?.Name;
            }
            set
            {
                if (FlaecheRef == null)
                {
                    CreateFlaeche();
                }

                FlaecheRef.Parametersatz = value;
            }
        }

        /// <summary>
        /// Needs the fields set by Init. It links the new area to the record and copies the
        /// parent's RegenschreiberRef. It gets a free name and a comment, and CalcFlaeche sizes it
        /// from the current percentage.
        /// </summary>
        public void CreateFlaeche()
        {
            FlaecheRef = _system.CreateEntity<FlaecheDO>();
            FlaecheRef.RegenschreiberRef = _pflaeche.RegenschreiberRef;
            _psubFlaeche.FlaecheRef = FlaecheRef;
            FlaecheRef.Name = GetNewName();
            FlaecheRef.Kommentar = GetNewComment();
            CalcFlaeche();
        }

        public RegenwasserbehandlungDO RwbRef { get; set; }

        public FlaecheDO FlaecheRef { get; set; }

        /// <summary>
        /// The setter notifies even when the value is unchanged, so every assignment reaches
        /// AssignRWB through the handler.
        /// </summary>
        public ERegenwasserbehandlungTyp? TypRWB
        {
            get { return _RwbTyp; }
            set
            {
                _RwbTyp = value;
                NotifyPropertyChanged();
                KontextMenuRwbCommand.NotifyCanExecuteChanged();
            }
        }
        /// <summary>
        /// Only errors on Ziel make the row invalid.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                bool result = false;

                if (GetCount(GetErrors("Ziel")) > 0)
                {
                    result = true;
                }


                return result;
            }
        }

        /// <summary>
        /// Counts the items of a non-generic sequence. Null counts as 0.
        /// </summary>
        private int GetCount(IEnumerable ie)
        {
            int cnt = 0;

            if (ie == null)
            {
                return cnt;
            }

            foreach (var item in ie)
            {
                cnt++;
            }
            return cnt;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves every field unset, so Init must be called before any other member is used.
        /// </summary>
        public SubFlaeche()
        {

        }

        public SubFlaeche(EvdaniaSystem system, PauschalflaecheDO pflaeche, PauschalSubFlaecheDO psubFlaeche, ObservableCollection<SubFlaeche> subFlaechListe)
        {
            Init(system, pflaeche, psubFlaeche, subFlaechListe);
        }

        public void Init(EvdaniaSystem system, PauschalflaecheDO pflaeche, PauschalSubFlaecheDO psubFlaeche, ObservableCollection<SubFlaeche> subFlaechListe)
        {
            _pflaeche = pflaeche;
            _psubFlaeche = psubFlaeche;
            _subFlaechListe = subFlaechListe;
            _system = system;

            // FlaecheRef mirrors the record's area. CreateFlaeche later updates both together.
            FlaecheRef = psubFlaeche.FlaecheRef;
            if (FlaecheRef != null && FlaecheRef.RegenwasserbehandlungRef != null)
            {
                RwbRef = FlaecheRef.RegenwasserbehandlungRef;
                TypRWB = FlaecheRef.RegenwasserbehandlungRef.Typ;
            }

            // Subscribed last, so setting TypRWB above does not run AssignRWB while an existing
            // link is loaded.
            PropertyChanged += SubFlaeche_PropertyChanged;
        }

        private void SubFlaeche_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(FlaecheProzent):
                    CalcFlaeche();
                    break;
                case nameof(TypRWB):
                    AssignRWB();
                    break;
                case nameof(Ziel):
                    // No area yet means there is no treatment to detach.
                    if (_psubFlaeche.FlaecheRef == null)
                    {
                        return;
                    }

                    // Count greater than 1 means other areas still use this treatment, so this
                    // area is unlinked from it rather than moving it.
                    if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null && _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.ListRefs.Count > 1)
                    {
                        _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef = null;
                        AssignRWB();
                    }
                    break;
            }
        }

        /// <summary>
        /// Collects the treatments of all rows whose treatment Haltung equals this row's current
        /// Ziel. A treatment shared by several rows appears once per row.
        /// </summary>
        private List<RegenwasserbehandlungDO> GetListRwbs()
        {
            List<RegenwasserbehandlungDO> listRwbs = new List<RegenwasserbehandlungDO>();
            foreach (SubFlaeche subFlaeche in _subFlaechListe)
            {
                if (subFlaeche.FlaecheRef != null && subFlaeche.FlaecheRef.RegenwasserbehandlungRef != null && subFlaeche.FlaecheRef.RegenwasserbehandlungRef.Haltung == Ziel)
                {
                    listRwbs.Add(subFlaeche.FlaecheRef.RegenwasserbehandlungRef);
                }
            }
            return listRwbs;
        }

        /// <summary>
        /// Reuses the first matching treatment of the requested type at the same target. Example:
        /// two rows with the same Ziel that both choose the same type end up on one treatment.
        /// Otherwise it creates an entity with the current Ziel, the type, a free name and a
        /// comment.
        /// </summary>
        private RegenwasserbehandlungDO GetRwb(ERegenwasserbehandlungTyp typ)
        {
            List<RegenwasserbehandlungDO> listrwbs = GetListRwbs().Where(r => r.Typ == typ).ToList();

            if (listrwbs.Any())
            {
                return listrwbs[0];
            }

            RegenwasserbehandlungDO rwb = _system.CreateEntity<RegenwasserbehandlungDO>();
            rwb.Haltung = Ziel;
            rwb.Typ = typ;
            rwb.Name = GetNewName();
            rwb.Kommentar = GetNewComment();
            return rwb;
        }

        /// <summary>
        /// Tries the parent name with the suffixes _1, _2 and so on until a name is found that no
        /// area or treatment of the rows uses. Example: for parent P with P_1 and P_2 taken, the
        /// result is P_3.
        /// </summary>
        public string GetNewName()
        {
            List<string> lstNamen = new List<string>();
            foreach (SubFlaeche subFlaeche in _subFlaechListe)
            {
                if (subFlaeche.FlaecheRef != null)
                {
                    lstNamen.Add(subFlaeche.FlaecheRef.Name);

                    if (subFlaeche.FlaecheRef.RegenwasserbehandlungRef != null)
                    {
                        lstNamen.Add(subFlaeche.FlaecheRef.RegenwasserbehandlungRef.Name);
                    }
                }
            }
            int index = 1;
            string neuerName = $"{_pflaeche.Name}_{index}";
            while (lstNamen.Contains(neuerName))
            {
                neuerName = $"{_pflaeche.Name}_{++index}";
            }
            return neuerName;
        }

        public string GetNewComment()
        {
            // The resource is a format string whose placeholder receives the parent's name.
            return string.Format(Resources.KommentarFuerSubflaechenElemente, _pflaeche.Name);
        }

        /// <summary>
        /// Creates the area if it is missing, then handles three cases, keyed on whether a
        /// treatment is linked and whether TypRWB is set.
        /// </summary>
        private void AssignRWB()
        {
            if (_psubFlaeche.FlaecheRef == null)
            {
                CreateFlaeche();
            }
            // The type was cleared. The area is unlinked and takes over the treatment's
            // HaltungRef, and the treatment is deleted once no area references it.
            if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null && TypRWB == null)
            {

                RegenwasserbehandlungDO rwb = _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef;
                _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef = null;
                _psubFlaeche.FlaecheRef.HaltungRef = rwb.HaltungRef;
                if (rwb.ListRefs.Count == 0)
                {
                    _system.Delete(rwb);
                }

                return;
            }
            // The first type was chosen. A treatment is found or created, receives the area's
            // current size as AngeschlFlaeche and the area's Haltung, and is linked.
            if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef == null && TypRWB != null)
            {

                RegenwasserbehandlungDO rwb = GetRwb((ERegenwasserbehandlungTyp)TypRWB);
                rwb.AngeschlFlaeche = _psubFlaeche.FlaecheRef.Groesse;
                rwb.Haltung = _psubFlaeche.FlaecheRef.Haltung;
                _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef = rwb;
            }
            else if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null && TypRWB != null)
            {

                // The type was changed. GetRwb may return the old treatment itself. The old one is
                // deleted only when it differs and no references remain.
                RegenwasserbehandlungDO newRwb = GetRwb((ERegenwasserbehandlungTyp)TypRWB);
                RegenwasserbehandlungDO oldRwb = _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef;

                newRwb.Typ = (ERegenwasserbehandlungTyp)TypRWB;
                _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef = newRwb;
                if (oldRwb != newRwb && oldRwb.ListRefs.Count == 0)
                {
                    _system.Delete(oldRwb);
                }
            }
        }

        private void CalcFlaeche()
        {
            if (_pflaeche == null)
            {
                return;
            }
            if (_psubFlaeche.FlaecheRef == null)
            {
                return;
            }
            // Example: a parent Flaeche of 2000 at 25 percent gives 2000 * 25 / 100 = 500.
            // Assigning Groesse notifies only when the value changes.
            double fi = _pflaeche.Flaeche * this.FlaecheProzent / 100;
            Groesse = fi;
        }

        public void Delete()
        {
            // Skipped when the area is already being deleted elsewhere, so it is not deleted
            // twice. An unshared treatment and the area are deleted before the sub-area record.
            if (_psubFlaeche.FlaecheRef != null && _psubFlaeche.FlaecheRef.IsBeingDeleted == false)
            {
                // Count of at most 1 means only this area references the treatment.
                if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null && _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.ListRefs.Count <= 1)
                {
                    _system.Delete(_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef);
                }

                _system.Delete(_psubFlaeche.FlaecheRef);
            }
            if (_psubFlaeche != null)
            {
                _system.Delete(_psubFlaeche);
            }
        }

        /// <summary>
        /// Recomputes Groesse from the parent's current Flaeche and this row's percentage.
        /// </summary>
        public void UpdateFlaechenwerte()
        {
            CalcFlaeche();
        }

        /// <summary>
        /// Copies the parent's RegenschreiberRef to the area. Nothing happens when there is no
        /// area.
        /// </summary>
        public void UpdateRegenschreiber()
        {
            if (_psubFlaeche.FlaecheRef != null)
            {
                _psubFlaeche.FlaecheRef.RegenschreiberRef = _pflaeche.RegenschreiberRef;
            }
        }

        /// <summary>
        /// Ziel and the empty name, which stands for the whole object, share one branch. Messages
        /// come from the Haltung errors of the linked treatment if there is one, otherwise from the
        /// area's. Each item is cast to ValidateResult. Other names, or a missing area, return
        /// null.
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Ziel):
                case "":
                    if (_psubFlaeche == null || _psubFlaeche.FlaecheRef == null)
                    {
                        return null;
                    }
                    IEnumerable valerrors;
                    if (_psubFlaeche.FlaecheRef.RegenwasserbehandlungRef != null)
                    {
                        valerrors = _psubFlaeche.FlaecheRef.RegenwasserbehandlungRef.GetErrors("Haltung");
                    }
                    else
                    {
                        valerrors = _psubFlaeche.FlaecheRef.GetErrors("Haltung");
                    }

                    List<string> errors = new List<string>();
                    if (valerrors != null)
                    {
                        foreach (ValidateResult item in valerrors)
                        {
                            errors.Add(item.Message);
                        }
                    }
                    return errors;
                default:
                    break;
            }

            return null;
        }
        #endregion

        #region Implementation INotifyDataErrorInfo
        /// <summary>
        /// Raised through OnErrorsChanged after setters change values that affect validation.
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        #endregion
    }
}
