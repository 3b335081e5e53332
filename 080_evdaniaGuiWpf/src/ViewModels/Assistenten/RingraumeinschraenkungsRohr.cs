/*
 * Wraps a RohrDO as an observable row for the Ringraumeinschraenkung assistant. Most properties
 * read and write straight through to the wrapped pipe object and raise no change notification.
 * IsSohleHochziehenEnabled, Einschraenkung and IsSelected are generated observable properties kept
 * only in this wrapper. The constructor sets the wrapped object, which every pass-through member
 * then dereferences.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace evdania.Gui.Wpf.ViewModels.Assistenten
{
    public partial class RingraumeinschraenkungsRohr : ObservableObject
    {
        /// <summary>
        /// Das RohrDO Objekt.
        /// </summary>
        private RohrDO? _rohr;

        /// <summary>
        /// The CommunityToolkit source generator creates a public property from this field that
        /// raises PropertyChanged. The value is not written to the RohrDO.
        /// </summary>
        [ObservableProperty]
        private bool _isSohleHochziehenEnabled;

        /// <summary>
        /// Einschraenkung exists only in the wrapper, but it is part of the GetHashCode result.
        /// </summary>
        [ObservableProperty]
        private double _einschraenkung;

        [ObservableProperty]
        private bool _isSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="RingraumeinschraenkungsRohr"/> class.
        /// </summary>
        /// <param name="rohr">Das RohrDO Objekt.</param>
        public RingraumeinschraenkungsRohr(RohrDO rohr)
        {
            // This must be set before any other member runs, because the pass-through members
            // dereference _rohr with the null-forgiving operator.
            WrappedObject = rohr;
        }

        /// <summary>
        /// Ruft den Namen des Rohrs ab.
        /// </summary>
        public string? Name
        {
            get
            {
                return _rohr!.Name;
            }
        }

        /// <summary>
        /// Ruft den Profiltyp ab oder legt ihn fest.
        /// </summary>
        public EProfiltyp Profiltyp
        {
            get
            {
                return _rohr!.Profiltyp;
            }
            set
            {
                // The value is stored on the RohrDO; this class raises no change notification for
                // it.
                _rohr!.Profiltyp = value;
            }
        }

        /// <summary>
        /// Ruft die Profilgeometrie ab.
        /// </summary>
        public string Profilgeometrie
        {
            get
            {
                return _rohr!.Profilgeometrie;
            }

        }


        public string? Kommentar
        {
            get
            {
                return _rohr!.Kommentar;
            }

        }


        /// <summary>
        /// Ruft den Rauigkeitsbeiwert ab oder legt ihn fest.
        /// </summary>
        public double Rauigkeitsbeiwert
        {
            get
            {
                return _rohr!.Rauigkeitsbeiwert;
            }

            set
            {
                _rohr!.Rauigkeitsbeiwert = value;
            }
        }

        public int MyProperty { get; set; }

        /// <summary>
        /// Ruft das gekapselte RohrDO Objekt ab.
        /// </summary>
        public RohrDO WrappedObject
        {
            get
            {
                return _rohr!;
            }
            // Only the constructor assigns the wrapped object, so a wrapper stays bound to the
            // single RohrDO it was created with.
            private set 
            { 
                _rohr = value;
            }
        }

        public double SohlhoeheUnten
        {
            get
            {
                return _rohr!.SohlhoeheUnten;
            }

            set
            {
                _rohr!.SohlhoeheUnten = value;
            }
        }

        public double SohlhoeheOben
        {
            get
            {
                return _rohr!.SohlhoeheOben;
            }
            set
            {
                _rohr!.SohlhoeheOben = value;
            }
        }

        public SonderprofilDO? SonderprofilbezeichnungRef
        {
            get
            {
                return _rohr!.SonderprofilbezeichnungRef;
            }
            set
            {
                _rohr!.SonderprofilbezeichnungRef = value;
            }
        }

        public double Geometrie1MM
        {
            get
            {
                return _rohr!.Geometrie1MM;
            }
            set
            {
                _rohr!.Geometrie1MM = value;
            }
        }

        public double? Geometrie2MM
        {
            get
            {
                return _rohr!.Geometrie2MM;
            }
            set
            {
                _rohr!.Geometrie2MM = value;
            }
        }

        public bool Inliner
        {
            get
            {
                return _rohr!.Inliner;
            }
            set
            {
                _rohr!.Inliner = value;
            }
        }

        /// <summary>
        /// Gibt a eindeutig Hash-Code für das aktuelle Objekt zurück.
        /// </summary>
        /// <returns>Eindeutiger Hash-CodeDesAktuellenObjekts</returns>
        public override int GetHashCode()
        {
            // The hash is taken from a string joining the profile type, both dimensions and the
            // restriction with underscores. For example, 300 with a null Geometrie2MM and 0.5
            // gives the type name, then 300, an empty part, then 0.5. Number text follows the
            // current culture. The hash ignores the pipe's name and changes whenever any of these
            // four values changes.
            return ($"{_rohr!.Profiltyp}_{_rohr!.Geometrie1MM}_{_rohr!.Geometrie2MM}_{Einschraenkung}").GetHashCode();
        }
    }
}
