/*
 * Wraps a Gips layer object for a WPF object dialog and, on construction, builds one usage row for
 * each object or label configuration the layer references. Each row's type text comes from the
 * catalog enum Gips7Classes, which is loaded before any row is built because GetObjekttyp reads
 * it. Double-clicking a grid row opens the dialog of the object behind that row.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Gips.Interface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// One row of the usage grid: display texts plus the referenced object, which the double-click
    /// handler opens.
    /// </summary>
    internal class GipsLayerVerwendung
    {
        public string Objektart { get; set; }
        public string Objekttyp { get; set; }
        public string Objektkonfiguration { get; set; }
        public string Beschriftung { get; set; }

        public EvdaniaObjektDO Objekt { get; set; }
    }

    internal partial class GipsLayerViewModel : ObjectsViewModelBase<GipsLayerDO>
    {
        public GipsLayerDO GipsLayer
        {
            get
            {
                return EvdaniaObjekt;
            }
        }

        /// <summary>
        /// Value and display-name pairs of the Gips7Classes catalog enum; filled by InitVerwendung
        /// and read by GetObjekttyp.
        /// </summary>
        private List<TypEnumWertepaar> _objektTypWertepaare;
        private List<GipsLayerVerwendung> _verwendungen;
        private Brush _colorBackground;

        public GipsLayerViewModel(EvdaniaSystem system, GipsLayerDO obj) : base(system, obj)
        {
            // Runs in the constructor so the usage list is ready before the view binds; GipsLayer
            // is the base's EvdaniaObjekt.
            InitVerwendung();
            DataGridDoubleClickCommand = new RelayCommand<object>(OnDataGridDoubleClick);
        }

        public List<GipsLayerVerwendung> Verwendungen
        {
            get { return _verwendungen; }
            // Raises change notification on every assignment, even when the same list is set
            // again.
            set
            {
                _verwendungen = value;
                OnPropertyChanged(nameof(Verwendungen));
            }
        }

        public override string HelpId
        {
            get
            {
                return EvdaniaHelpTopicId_Gesamt.GipsLayer;
            }
        }

        public Brush ColorBackground
        {
            get { return _colorBackground; }
            set
            {
                if (_colorBackground != value)
                {
                    _colorBackground = value;
                    OnPropertyChanged(nameof(ColorBackground));
                }
            }
        }

        private void InitVerwendung()
        {
            // First throws if the catalog has no enum named Gips7Classes, so construction fails
            // instead of showing rows without type names.
            var objektTypEnum = XmlHelper.Katalog.Enum.First(te => te.Name == "Gips7Classes");
            _objektTypWertepaare = objektTypEnum.Wertepaar;
            var layerVerwendung = new List<GipsLayerVerwendung>();
            // References of any other type give null from GetVerwendung and are left out, so there
            // can be fewer rows than ListRefs entries.
            GipsLayer.ListRefs.ForEach(ent =>
            {
                var verw = GetVerwendung(ent);
                if (verw != null)
                {
                    layerVerwendung.Add(verw);
                }
            });
            // Assigned through the property so that a bound grid is notified of the new list.
            Verwendungen = layerVerwendung;
        }

        private GipsLayerVerwendung GetVerwendung(IBusinessEntity ent)
        {
            if (ent is GipsObjectConfigurationDO konf)
            {
                return GetVerwendung(konf);
            }
            if (ent is GipsLabelConfigurationDO label)
            {
                return GetVerwendung(label);
            }
            return null;
        }
        /// <summary>
        /// Object configuration rows use their own name as Objektkonfiguration and leave
        /// Beschriftung empty.
        /// </summary>
        private GipsLayerVerwendung GetVerwendung(GipsObjectConfigurationDO ent)
        {
            return new GipsLayerVerwendung
            {
                Objektart = ent.Objektart,
                Objekttyp = GetObjekttyp(ent.Objekttyp),
                Objektkonfiguration = ent.Name,
                Beschriftung = "",
                Objekt = ent
            };
        }

        /// <summary>
        /// Label rows show the label's name as Beschriftung and the name of its configuration,
        /// which is null when GetKonfiguration returns null.
        /// </summary>
        private GipsLayerVerwendung GetVerwendung(GipsLabelConfigurationDO ent)
        {
            return new GipsLayerVerwendung
            {
                Objektart = ent.Objektart,
                Objekttyp = GetObjekttyp(ent.Objekttyp),
                Objektkonfiguration = ent.GetKonfiguration()?.Name,
                Beschriftung = ent.Name,
                Objekt = ent
            };
        }

        private string GetObjekttyp(Gips7Classes typ)
        {
            // Matches on the enum's integer value: a type whose value is 3 takes the pair whose
            // Wert is 3.
            var wp = _objektTypWertepaare.Find(wp => (int)typ == wp.Wert);
            return wp.DisplayName;
        }

        public ICommand DataGridDoubleClickCommand { get; }
        private void OnDataGridDoubleClick(object? parameter)
        {
            // Any other parameter, including null, is ignored.
            if (parameter is GipsLayerVerwendung verwendung)
            {
                verwendung.Objekt.ShowDialog();
            }
        }

        public override void Init(IObjectDialogViewModelProperties properties)
        {
            base.Init(properties);
            // Assigned after base.Init, so this width replaces any width that base.Init set.
            properties.TextBoxNameWidth = 300;
        }

    }
}
