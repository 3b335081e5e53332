/*
 * A WPF view model edits a single EinzeleinleiterDO. Almost every property reads from and writes
 * to the wrapped object, and each write is bracketed by NotifyPropertyChangeStarted and
 * NotifyPropertyChangeFinished; a value equal to the current one is skipped. The constructor
 * prepares the list of time-pattern names. Whenever CustomActions changes, the substance rows are
 * rebuilt from the object's references and given the same CustomActions, and Cleanup disposes
 * those rows. AutoPosition copies the coordinates reported by the object into X and Y, asking for
 * confirmation before it overwrites a complete position.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using System.Collections.ObjectModel;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Properties;
using NetTopologySuite.Geometries;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;

using Evdania.Basestructures;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using Syncfusion.Data.Extensions;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal partial class EinzeleinleiterViewModel : ObjectsViewModelBase<EinzeleinleiterDO>
    {
        /// <summary>
        /// Backing field for the substance rows; it is assigned only through the property setter in
        /// FillStoffparameter, so it stays null until the first CustomActions change has been
        /// handled.
        /// </summary>
        private ObservableCollection<EinzeleinleiterStoffRowViewModel> _stoffEinzeleinleiter;

        /// <summary>
        /// The names come from eel.EvdaniaSystem, the wrapped object's own system, rather than from
        /// the system argument passed on to the base class.
        /// </summary>
        public EinzeleinleiterViewModel(EvdaniaSystem system, EinzeleinleiterDO eel) : base(system, eel)
        {
            // One entry per ZeitmusterDO, in the order GetList returns them; duplicate names are
            // kept as they are.
            ZeitmusterList = eel.EvdaniaSystem.GetList<ZeitmusterDO>().Select(ent => ent.Name).ToList();
            // An empty entry is appended last, so with patterns "A" and "B" the list becomes "A",
            // "B", "". The list is built once here and does not follow later changes to the
            // pattern objects.
            ZeitmusterList.Add("");
        }

        /// <summary>
        /// Help topic shown for this object type.
        /// </summary>
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.Einzeleinleiter;

        /// <summary>
        /// Rows for the substance parameters of this object; FillStoffparameter replaces the whole
        /// collection instead of editing it, so bindings receive one change notification per
        /// rebuild.
        /// </summary>
        public ObservableCollection<EinzeleinleiterStoffRowViewModel> StoffEinzeleinleiter
        {
            get => _stoffEinzeleinleiter;
            // SetProperty raises PropertyChanged only when the new collection is a different
            // instance from the stored one.
            set => SetProperty(ref _stoffEinzeleinleiter, value);
        }

        /// <summary>
        /// The base handling runs first, then the rows are rebuilt, so each new row receives the
        /// CustomActions value that has just been set.
        /// </summary>
        protected override void OnCustomActionsChanged()
        {
            base.OnCustomActionsChanged();

            FillStoffparameter();
        }

        /// <summary>
        /// Evaluated on every read and never announced through PropertyChanged, so a binding sees a
        /// new value only when it reads again.
        /// </summary>
        public bool IsHe7Intern => HelperClassBase.HE7intern();

        /// <summary>
        /// Rebuilds the substance rows from the wrapped object; it is reached through
        /// OnCustomActionsChanged.
        /// </summary>
        private void FillStoffparameter()
        {
            // The reset runs before ListRefs is read, so the rows are built from the object's
            // state after that call.
            EvdaniaObjekt.ResetStoffgroesse(false);
            // Only references of type StoffEinzeleinleiterDO are kept, in ListRefs order, each
            // wrapped in its own row; with five references of which two are substances, two rows
            // result, and with none the collection is empty.
            List<EinzeleinleiterStoffRowViewModel> stoffe = EvdaniaObjekt.ListRefs.Where(r => r is StoffEinzeleinleiterDO).Cast<StoffEinzeleinleiterDO>().Select(ent => new EinzeleinleiterStoffRowViewModel(ent)).ToList();

            // A new collection instance is assigned, so the setter always raises a change here.
            StoffEinzeleinleiter = new ObservableCollection<EinzeleinleiterStoffRowViewModel>(stoffe);

            foreach (EinzeleinleiterStoffRowViewModel viewmodel in StoffEinzeleinleiter)
            {
                // Every row shares the parent's CustomActions object, so assignments started from
                // a row go through the same action handler as the parent's.
                viewmodel.CustomActions = CustomActions;
            }
        }

        /// <summary>
        /// Starts an interactive pick of a referenced object for the named property; only Rohr is
        /// handled, and any other name does nothing.
        /// </summary>
        protected override void StartAssignment(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(Rohr):
                    // The callback writes RohrRef on the wrapped object directly and not through
                    // the RohrRef property of this view model, so none of the started, changed or
                    // finished notifications defined below are raised for it from here.
                    CustomActions.StartAssignment((RohrDO entity) => EvdaniaObjekt.RohrRef = entity);
                    break;
            }
        }

        /// <summary>
        /// Disposes each row and then empties the collection; StoffEinzeleinleiter must already
        /// have been filled by FillStoffparameter, because the loop reads it without a null check.
        /// </summary>
        public override void Cleanup()
        {
            foreach (EinzeleinleiterStoffRowViewModel stoffViewModel in StoffEinzeleinleiter)
            {
                stoffViewModel.Dispose();
            }

            // Clear empties the current collection in place instead of replacing it, so bound
            // views see the rows removed.
            StoffEinzeleinleiter.Clear();
        }

        /// <summary>
        /// The CommunityToolkit generator creates an AutoPositionCommand property from this method
        /// for the view to bind to.
        /// </summary>
        [RelayCommand]
        private void AutoPosition()
        {
            // Without an assigned pipe nothing is done and no message is shown; the
            // null-conditional also covers a missing wrapped object.
            if (EvdaniaObjekt?.RohrRef == null)
                return;

            // The question is asked only when both coordinates are set: with X = 10 and Y = null
            // the values are overwritten without asking, and answering No leaves both unchanged.
            if (EvdaniaObjekt.XKoordinate.HasValue)
            {
                if (EvdaniaObjekt.YKoordinate.HasValue)
                {
                    if (MessageBox.Show(Resources.ReplaceExistingValues, "", MessageBoxButton.YesNo) == MessageBoxResult.No)
                    {
                        return;
                    }
                }
            }

            // GetKoords returns single-precision values, so the coordinates written below carry
            // only float precision after the cast to double.
            PointF p = EvdaniaObjekt.GetKoords();
            // A zero in either component counts as failure: (0, 250) and (250, 0) are both
            // rejected, and only (250, 300) goes on to be written.
            if ((p.X == 0) || (p.Y == 0))
            {
                MessageBox.Show(Resources.NotPossibleGettinKoordinates, "", MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }


            // The token is disposed when the using block ends, after both coordinates have been
            // written; both writes go straight to the wrapped object rather than through the
            // XKoordinate and YKoordinate properties.
            using (UserInteraction __ = GetUserInteractionToken(Resources.PositionAutomatischErmitteln))
            {
                EvdaniaObjekt.XKoordinate = (double)p.X;
                EvdaniaObjekt.YKoordinate = (double)p.Y;
            }
        }

        /// <summary>
        /// The column header is the display name of the Zeitmuster property of a new
        /// StoffEinzeleinleiterDO, created on each read only to look up the label.
        /// </summary>
        public string ZeitmusterHeader => new StoffEinzeleinleiterDO().GetDisplayName("Zeitmuster");
        
        /// <summary>
        /// Combines display name and unit into one header: with display name D and unit U the
        /// result is "D [U]".
        /// </summary>
        public string KonzentrationHeader
        {
            get
            {
                // One instance serves both lookups so that name and unit come from the same
                // object.
                StoffEinzeleinleiterDO ent = new StoffEinzeleinleiterDO();
                return ent.GetDisplayName("Konzentration") +
                    " [" + ent.GetUnit("Konzentration") + "]";
            }
        }

        /// <summary>
        /// Same lookup as ZeitmusterHeader, for the comment column.
        /// </summary>
        public string KommentarHeader => new StoffEinzeleinleiterDO().GetDisplayName("Kommentar");

        #region Auto-generated properties

		// Generated by evdania.Gui.SourceGenerator

        [ObservableProperty]
        private List<string> _zeitmusterList;

        /// <summary>
        /// The setter pattern used by every writable property below: compare with the wrapped
        /// value, announce the start, write, raise PropertyChanged, announce the end. Equal values,
        /// including null against null, cause no write and no notification.
        /// </summary>
        public double? XKoordinate
        {
            get => EvdaniaObjekt.XKoordinate;
            set
            {
            	// For nullable values, null against 5.0 counts as different, so clearing or
            	// setting a value always passes this check.
            	if (EvdaniaObjekt.XKoordinate != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(XKoordinate));
            		EvdaniaObjekt.XKoordinate = value;
            		OnPropertyChanged(nameof(XKoordinate));
            		NotifyPropertyChangeFinished(nameof(XKoordinate));
            	}
            }
        }

        /// <summary>
        /// AutoPosition writes this value on the wrapped object directly, so this setter is not
        /// involved in that path.
        /// </summary>
        public double? YKoordinate
        {
            get => EvdaniaObjekt.YKoordinate;
            set
            {
            	if (EvdaniaObjekt.YKoordinate != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(YKoordinate));
            		EvdaniaObjekt.YKoordinate = value;
            		OnPropertyChanged(nameof(YKoordinate));
            		NotifyPropertyChangeFinished(nameof(YKoordinate));
            	}
            }
        }

        /// <summary>
        /// Nullable handle forwarded to the wrapped object; changing it from null to a number or
        /// back counts as a change.
        /// </summary>
        public long? GipsObjectExt_Handle
        {
            get => EvdaniaObjekt.GipsObjectExt_Handle;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_Handle != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Handle));
            		EvdaniaObjekt.GipsObjectExt_Handle = value;
            		OnPropertyChanged(nameof(GipsObjectExt_Handle));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_Handle));
            	}
            }
        }

        /// <summary>
        /// Read-only and without notification from this view model; a binding sees new values only
        /// when it reads again.
        /// </summary>
        public string GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;

        /// <summary>
        /// Writable flag forwarded unchanged; a false-to-true switch, or back, goes through the
        /// full notification sequence.
        /// </summary>
        public bool GipsObjectExt_Redraw
        {
            get => EvdaniaObjekt.GipsObjectExt_Redraw;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Redraw));
            		EvdaniaObjekt.GipsObjectExt_Redraw = value;
            		OnPropertyChanged(nameof(GipsObjectExt_Redraw));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_Redraw));
            	}
            }
        }

        public int? GipsObjectExt_ConfigurationId
        {
            get => EvdaniaObjekt.GipsObjectExt_ConfigurationId;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationId));
            		EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
            		OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationId));
            	}
            }
        }

        /// <summary>
        /// The referenced configuration object is compared with the type's != operator before
        /// writing; the related Id property above is a separate value and is not updated from here.
        /// </summary>
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationObj));
            		EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
            		OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationObj));
            	}
            }
        }

        /// <summary>
        /// Separate from the ColorIndex property further down; each one forwards to its own member
        /// on the wrapped object.
        /// </summary>
        public short? GipsObjectExt_ColorIndex
        {
            get => EvdaniaObjekt.GipsObjectExt_ColorIndex;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ColorIndex));
            		EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
            		OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_ColorIndex));
            	}
            }
        }

        public bool GipsObjectExt_ZusatzInfo
        {
            get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo));
            		EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
            		OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo));
            	}
            }
        }

        /// <summary>
        /// An empty string and null are different values here, so changing "" to null triggers a
        /// write and notifications.
        /// </summary>
        public string? GipsObjectExt_ZusatzInfo2
        {
            get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo2));
            		EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
            		OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo2));
            	}
            }
        }

        public long? GipsObjectExt_LastHandle
        {
            get => EvdaniaObjekt.GipsObjectExt_LastHandle;
            set
            {
            	if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(GipsObjectExt_LastHandle));
            		EvdaniaObjekt.GipsObjectExt_LastHandle = value;
            		OnPropertyChanged(nameof(GipsObjectExt_LastHandle));
            		NotifyPropertyChangeFinished(nameof(GipsObjectExt_LastHandle));
            	}
            }
        }

        /// <summary>
        /// The street name and StrasseRef are kept as two separate properties; setting one raises
        /// notifications only for itself, not for the other.
        /// </summary>
        public string? Strasse
        {
            get => EvdaniaObjekt.Strasse;
            set
            {
            	if (EvdaniaObjekt.Strasse != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Strasse));
            		EvdaniaObjekt.Strasse = value;
            		OnPropertyChanged(nameof(Strasse));
            		NotifyPropertyChangeFinished(nameof(Strasse));
            	}
            }
        }

        /// <summary>
        /// Reference to the street object, forwarded like the other reference properties.
        /// </summary>
        public StrasseDO StrasseRef
        {
            get => EvdaniaObjekt.StrasseRef;
            set
            {
            	if (EvdaniaObjekt.StrasseRef != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(StrasseRef));
            		EvdaniaObjekt.StrasseRef = value;
            		OnPropertyChanged(nameof(StrasseRef));
            		NotifyPropertyChangeFinished(nameof(StrasseRef));
            	}
            }
        }

        /// <summary>
        /// Boolean flag; only a real change between true and false triggers the notification
        /// sequence.
        /// </summary>
        public bool ZuordnungGesperrt
        {
            get => EvdaniaObjekt.ZuordnungGesperrt;
            set
            {
            	if (EvdaniaObjekt.ZuordnungGesperrt != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ZuordnungGesperrt));
            		EvdaniaObjekt.ZuordnungGesperrt = value;
            		OnPropertyChanged(nameof(ZuordnungGesperrt));
            		NotifyPropertyChangeFinished(nameof(ZuordnungGesperrt));
            	}
            }
        }

        public bool ZuordnUnabhEZG
        {
            get => EvdaniaObjekt.ZuordnUnabhEZG;
            set
            {
            	if (EvdaniaObjekt.ZuordnUnabhEZG != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ZuordnUnabhEZG));
            		EvdaniaObjekt.ZuordnUnabhEZG = value;
            		OnPropertyChanged(nameof(ZuordnUnabhEZG));
            		NotifyPropertyChangeFinished(nameof(ZuordnUnabhEZG));
            	}
            }
        }

        /// <summary>
        /// Name of the pipe; StartAssignment is keyed on this property's name but assigns RohrRef.
        /// </summary>
        public string? Rohr
        {
            get => EvdaniaObjekt.Rohr;
            set
            {
            	if (EvdaniaObjekt.Rohr != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Rohr));
            		EvdaniaObjekt.Rohr = value;
            		OnPropertyChanged(nameof(Rohr));
            		NotifyPropertyChangeFinished(nameof(Rohr));
            	}
            }
        }

        /// <summary>
        /// AutoPosition depends on this reference: when it is null, the command returns at once.
        /// </summary>
        public RohrDO RohrRef
        {
            get => EvdaniaObjekt.RohrRef;
            set
            {
            	if (EvdaniaObjekt.RohrRef != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(RohrRef));
            		EvdaniaObjekt.RohrRef = value;
            		OnPropertyChanged(nameof(RohrRef));
            		NotifyPropertyChangeFinished(nameof(RohrRef));
            	}
            }
        }

        /// <summary>
        /// Enum values are compared by their value, so setting the current member again does
        /// nothing.
        /// </summary>
        public EAbwasserArt Abwasserart
        {
            get => EvdaniaObjekt.Abwasserart;
            set
            {
            	if (EvdaniaObjekt.Abwasserart != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Abwasserart));
            		EvdaniaObjekt.Abwasserart = value;
            		OnPropertyChanged(nameof(Abwasserart));
            		NotifyPropertyChangeFinished(nameof(Abwasserart));
            	}
            }
        }

        /// <summary>
        /// Stored as given; no range check is done in this view model, so negative or zero values
        /// reach the wrapped object unchanged.
        /// </summary>
        public double? Frischwasserverbrauch
        {
            get => EvdaniaObjekt.Frischwasserverbrauch;
            set
            {
            	if (EvdaniaObjekt.Frischwasserverbrauch != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Frischwasserverbrauch));
            		EvdaniaObjekt.Frischwasserverbrauch = value;
            		OnPropertyChanged(nameof(Frischwasserverbrauch));
            		NotifyPropertyChangeFinished(nameof(Frischwasserverbrauch));
            	}
            }
        }

        /// <summary>
        /// Nullable integer forwarded without conversion.
        /// </summary>
        public int? Abrechnungszeitraum
        {
            get => EvdaniaObjekt.Abrechnungszeitraum;
            set
            {
            	if (EvdaniaObjekt.Abrechnungszeitraum != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Abrechnungszeitraum));
            		EvdaniaObjekt.Abrechnungszeitraum = value;
            		OnPropertyChanged(nameof(Abrechnungszeitraum));
            		NotifyPropertyChangeFinished(nameof(Abrechnungszeitraum));
            	}
            }
        }

        public double? Abzug
        {
            get => EvdaniaObjekt.Abzug;
            set
            {
            	if (EvdaniaObjekt.Abzug != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Abzug));
            		EvdaniaObjekt.Abzug = value;
            		OnPropertyChanged(nameof(Abzug));
            		NotifyPropertyChangeFinished(nameof(Abzug));
            	}
            }
        }

        /// <summary>
        /// This value, ZuflussModell and ZuflussDirekt are three separate properties, each with its
        /// own notification.
        /// </summary>
        public double? Zufluss
        {
            get => EvdaniaObjekt.Zufluss;
            set
            {
            	if (EvdaniaObjekt.Zufluss != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Zufluss));
            		EvdaniaObjekt.Zufluss = value;
            		OnPropertyChanged(nameof(Zufluss));
            		NotifyPropertyChangeFinished(nameof(Zufluss));
            	}
            }
        }

        public double? Einwohner
        {
            get => EvdaniaObjekt.Einwohner;
            set
            {
            	if (EvdaniaObjekt.Einwohner != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Einwohner));
            		EvdaniaObjekt.Einwohner = value;
            		OnPropertyChanged(nameof(Einwohner));
            		NotifyPropertyChangeFinished(nameof(Einwohner));
            	}
            }
        }

        public double? Wasserverbrauch
        {
            get => EvdaniaObjekt.Wasserverbrauch;
            set
            {
            	if (EvdaniaObjekt.Wasserverbrauch != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Wasserverbrauch));
            		EvdaniaObjekt.Wasserverbrauch = value;
            		OnPropertyChanged(nameof(Wasserverbrauch));
            		NotifyPropertyChangeFinished(nameof(Wasserverbrauch));
            	}
            }
        }

        /// <summary>
        /// Enum forwarded by value, like Abwasserart.
        /// </summary>
        public EHerkunft Herkunft
        {
            get => EvdaniaObjekt.Herkunft;
            set
            {
            	if (EvdaniaObjekt.Herkunft != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Herkunft));
            		EvdaniaObjekt.Herkunft = value;
            		OnPropertyChanged(nameof(Herkunft));
            		NotifyPropertyChangeFinished(nameof(Herkunft));
            	}
            }
        }

        public double? Stundenmittel
        {
            get => EvdaniaObjekt.Stundenmittel;
            set
            {
            	if (EvdaniaObjekt.Stundenmittel != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Stundenmittel));
            		EvdaniaObjekt.Stundenmittel = value;
            		OnPropertyChanged(nameof(Stundenmittel));
            		NotifyPropertyChangeFinished(nameof(Stundenmittel));
            	}
            }
        }

        public double? Fremdwasserzuschlag
        {
            get => EvdaniaObjekt.Fremdwasserzuschlag;
            set
            {
            	if (EvdaniaObjekt.Fremdwasserzuschlag != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Fremdwasserzuschlag));
            		EvdaniaObjekt.Fremdwasserzuschlag = value;
            		OnPropertyChanged(nameof(Fremdwasserzuschlag));
            		NotifyPropertyChangeFinished(nameof(Fremdwasserzuschlag));
            	}
            }
        }

        /// <summary>
        /// No bounds are applied here; a factor of 0 is written as any other value.
        /// </summary>
        public double? Faktor
        {
            get => EvdaniaObjekt.Faktor;
            set
            {
            	if (EvdaniaObjekt.Faktor != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Faktor));
            		EvdaniaObjekt.Faktor = value;
            		OnPropertyChanged(nameof(Faktor));
            		NotifyPropertyChangeFinished(nameof(Faktor));
            	}
            }
        }

        public double? Gesamtflaeche
        {
            get => EvdaniaObjekt.Gesamtflaeche;
            set
            {
            	if (EvdaniaObjekt.Gesamtflaeche != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Gesamtflaeche));
            		EvdaniaObjekt.Gesamtflaeche = value;
            		OnPropertyChanged(nameof(Gesamtflaeche));
            		NotifyPropertyChangeFinished(nameof(Gesamtflaeche));
            	}
            }
        }

        /// <summary>
        /// Name and TeileinzugsgebietRef are set independently, like the other name and reference
        /// pairs.
        /// </summary>
        public string? Teileinzugsgebiet
        {
            get => EvdaniaObjekt.Teileinzugsgebiet;
            set
            {
            	if (EvdaniaObjekt.Teileinzugsgebiet != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Teileinzugsgebiet));
            		EvdaniaObjekt.Teileinzugsgebiet = value;
            		OnPropertyChanged(nameof(Teileinzugsgebiet));
            		NotifyPropertyChangeFinished(nameof(Teileinzugsgebiet));
            	}
            }
        }

        public TeileinzugsgebietDO TeileinzugsgebietRef
        {
            get => EvdaniaObjekt.TeileinzugsgebietRef;
            set
            {
            	if (EvdaniaObjekt.TeileinzugsgebietRef != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(TeileinzugsgebietRef));
            		EvdaniaObjekt.TeileinzugsgebietRef = value;
            		OnPropertyChanged(nameof(TeileinzugsgebietRef));
            		NotifyPropertyChangeFinished(nameof(TeileinzugsgebietRef));
            	}
            }
        }

        public string? Hausnummer
        {
            get => EvdaniaObjekt.Hausnummer;
            set
            {
            	if (EvdaniaObjekt.Hausnummer != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Hausnummer));
            		EvdaniaObjekt.Hausnummer = value;
            		OnPropertyChanged(nameof(Hausnummer));
            		NotifyPropertyChangeFinished(nameof(Hausnummer));
            	}
            }
        }

        /// <summary>
        /// The values offered come from ZeitmusterList, whose last entry is the empty string;
        /// choosing it writes "" and not null to the wrapped object.
        /// </summary>
        public string? Zeitmuster
        {
            get => EvdaniaObjekt.Zeitmuster;
            set
            {
            	if (EvdaniaObjekt.Zeitmuster != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Zeitmuster));
            		EvdaniaObjekt.Zeitmuster = value;
            		OnPropertyChanged(nameof(Zeitmuster));
            		NotifyPropertyChangeFinished(nameof(Zeitmuster));
            	}
            }
        }

        /// <summary>
        /// Reference counterpart of Zeitmuster; setting one of the two does not raise notifications
        /// for the other.
        /// </summary>
        public ZeitmusterDO ZeitmusterRef
        {
            get => EvdaniaObjekt.ZeitmusterRef;
            set
            {
            	if (EvdaniaObjekt.ZeitmusterRef != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ZeitmusterRef));
            		EvdaniaObjekt.ZeitmusterRef = value;
            		OnPropertyChanged(nameof(ZeitmusterRef));
            		NotifyPropertyChangeFinished(nameof(ZeitmusterRef));
            	}
            }
        }

        /// <summary>
        /// Non-nullable double: if it holds NaN, the != check is true for NaN as well, so assigning
        /// NaN again still runs the whole sequence.
        /// </summary>
        public double ZuflussModell
        {
            get => EvdaniaObjekt.ZuflussModell;
            set
            {
            	if (EvdaniaObjekt.ZuflussModell != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ZuflussModell));
            		EvdaniaObjekt.ZuflussModell = value;
            		OnPropertyChanged(nameof(ZuflussModell));
            		NotifyPropertyChangeFinished(nameof(ZuflussModell));
            	}
            }
        }

        public double? ZuflussDirekt
        {
            get => EvdaniaObjekt.ZuflussDirekt;
            set
            {
            	if (EvdaniaObjekt.ZuflussDirekt != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ZuflussDirekt));
            		EvdaniaObjekt.ZuflussDirekt = value;
            		OnPropertyChanged(nameof(ZuflussDirekt));
            		NotifyPropertyChangeFinished(nameof(ZuflussDirekt));
            	}
            }
        }

        /// <summary>
        /// Name of the measured-data entry; MessdatenRef below holds the object itself.
        /// </summary>
        public string? Messdaten
        {
            get => EvdaniaObjekt.Messdaten;
            set
            {
            	if (EvdaniaObjekt.Messdaten != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Messdaten));
            		EvdaniaObjekt.Messdaten = value;
            		OnPropertyChanged(nameof(Messdaten));
            		NotifyPropertyChangeFinished(nameof(Messdaten));
            	}
            }
        }

        public MessdatenDO MessdatenRef
        {
            get => EvdaniaObjekt.MessdatenRef;
            set
            {
            	if (EvdaniaObjekt.MessdatenRef != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(MessdatenRef));
            		EvdaniaObjekt.MessdatenRef = value;
            		OnPropertyChanged(nameof(MessdatenRef));
            		NotifyPropertyChangeFinished(nameof(MessdatenRef));
            	}
            }
        }

        /// <summary>
        /// Boolean forwarded like the other flags.
        /// </summary>
        public bool ZuflussObererSchacht
        {
            get => EvdaniaObjekt.ZuflussObererSchacht;
            set
            {
            	if (EvdaniaObjekt.ZuflussObererSchacht != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ZuflussObererSchacht));
            		EvdaniaObjekt.ZuflussObererSchacht = value;
            		OnPropertyChanged(nameof(ZuflussObererSchacht));
            		NotifyPropertyChangeFinished(nameof(ZuflussObererSchacht));
            	}
            }
        }

        /// <summary>
        /// Point geometry forwarded from the wrapped object; the comparison uses the operator that
        /// Point provides.
        /// </summary>
        public NetTopologySuite.Geometries.Point Geometry
        {
            get => EvdaniaObjekt.Geometry;
            set
            {
            	if (EvdaniaObjekt.Geometry != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Geometry));
            		EvdaniaObjekt.Geometry = value;
            		OnPropertyChanged(nameof(Geometry));
            		NotifyPropertyChangeFinished(nameof(Geometry));
            	}
            }
        }

        /// <summary>
        /// Name and reference of the parameter object are separate properties, as with Zeitmuster
        /// and Messdaten.
        /// </summary>
        public string? Fremdwasserparameter
        {
            get => EvdaniaObjekt.Fremdwasserparameter;
            set
            {
            	if (EvdaniaObjekt.Fremdwasserparameter != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Fremdwasserparameter));
            		EvdaniaObjekt.Fremdwasserparameter = value;
            		OnPropertyChanged(nameof(Fremdwasserparameter));
            		NotifyPropertyChangeFinished(nameof(Fremdwasserparameter));
            	}
            }
        }

        public FremdwasserParameterDO FremdwasserparameterRef
        {
            get => EvdaniaObjekt.FremdwasserparameterRef;
            set
            {
            	if (EvdaniaObjekt.FremdwasserparameterRef != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(FremdwasserparameterRef));
            		EvdaniaObjekt.FremdwasserparameterRef = value;
            		OnPropertyChanged(nameof(FremdwasserparameterRef));
            		NotifyPropertyChangeFinished(nameof(FremdwasserparameterRef));
            	}
            }
        }

		// ElementDO
        public bool IstKnoten => EvdaniaObjekt.IstKnoten;

        /// <summary>
        /// Planning status enum from the simulation namespace, forwarded by value.
        /// </summary>
        public Evdania.Extran.Simulation.EPlanungsstatus Planungsstatus
        {
            get => EvdaniaObjekt.Planungsstatus;
            set
            {
            	if (EvdaniaObjekt.Planungsstatus != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Planungsstatus));
            		EvdaniaObjekt.Planungsstatus = value;
            		OnPropertyChanged(nameof(Planungsstatus));
            		NotifyPropertyChangeFinished(nameof(Planungsstatus));
            	}
            }
        }

		// ModellObjektDO
        public int? Color
        {
            // Stored numeric color; DisplayColor below is read-only and not notified when this
            // changes.
            get => EvdaniaObjekt.Color;
            set
            {
            	if (EvdaniaObjekt.Color != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Color));
            		EvdaniaObjekt.Color = value;
            		OnPropertyChanged(nameof(Color));
            		NotifyPropertyChangeFinished(nameof(Color));
            	}
            }
        }

        /// <summary>
        /// Read-only; with no notification from this view model, bindings show a new value only
        /// when they read again.
        /// </summary>
        public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

        /// <summary>
        /// Color index forwarded from the wrapped object, separate from Color and from
        /// GipsObjectExt_ColorIndex.
        /// </summary>
        public short? ColorIndex
        {
            get => EvdaniaObjekt.ColorIndex;
            set
            {
            	if (EvdaniaObjekt.ColorIndex != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ColorIndex));
            		EvdaniaObjekt.ColorIndex = value;
            		OnPropertyChanged(nameof(ColorIndex));
            		NotifyPropertyChangeFinished(nameof(ColorIndex));
            	}
            }
        }

        /// <summary>
        /// Visibility flag forwarded like the other booleans.
        /// </summary>
        public bool Visible
        {
            get => EvdaniaObjekt.Visible;
            set
            {
            	if (EvdaniaObjekt.Visible != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(Visible));
            		EvdaniaObjekt.Visible = value;
            		OnPropertyChanged(nameof(Visible));
            		NotifyPropertyChangeFinished(nameof(Visible));
            	}
            }
        }

        /// <summary>
        /// Layer name string; "" and null are different values here.
        /// </summary>
        public string? ColorLayerName
        {
            get => EvdaniaObjekt.ColorLayerName;
            set
            {
            	if (EvdaniaObjekt.ColorLayerName != value)
            	{
            	    NotifyPropertyChangeStarted(nameof(ColorLayerName));
            		EvdaniaObjekt.ColorLayerName = value;
            		OnPropertyChanged(nameof(ColorLayerName));
            		NotifyPropertyChangeFinished(nameof(ColorLayerName));
            	}
            }
        }

		// EvdaniaObjektDO
        public System.DateTime LastModified
        {
            // Timestamp compared by value, so writing the same instant again does nothing.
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

		// BaseEntity
        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;
        /// <summary>
        /// Read-only type label from the wrapped object, without notification.
        /// </summary>
        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// Handler for pending changes; != on delegates compares target and method, so assigning an
        /// equal delegate does not notify.
        /// </summary>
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
}
