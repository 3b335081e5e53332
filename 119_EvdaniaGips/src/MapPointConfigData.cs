/*
 * Holds point display settings as plain get/set properties on top of MapObjectConfigData and
 * exposes them through IGipsPointConfiguration. The only derived value is Angle, a radian view
 * over the whole-degree winkel field, so Winkel and Angle read and write the same storage.
 */
namespace Evdania.Gips
{
    using System;

    using global::Gips.Interface;

    public class MapPointConfigData : MapObjectConfigData, IGipsPointConfiguration
    {
        private EGipsPointConfigurationType type;
        private string blockName;
        private EPointConfigObjekttyp pointObjekttyp;
        private bool fahne;
        private bool ausrichten;
        /// <summary>
        /// Nullable, unlike faktorDurchmesserEff; the two are separate fields and no code here
        /// links them.
        /// </summary>
        private double? faktorDurchmesser;
        private double faktorDurchmesserEff;
        private double faktorBlockEff;
        private int? winkel;

        public EGipsPointConfigurationType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        #region Public properties

        /// <summary>
        /// Block name that should be used if Type is a block configuration.
        /// </summary>
        public string BlockName
        {
            get { return this.blockName; }
            set { this.blockName = value; }
        }

        public EPointConfigObjekttyp PointObjekttyp
        {
            get { return this.pointObjekttyp; }
            set { this.pointObjekttyp = value; }
        }

        public bool Fahne
        {
            get { return this.fahne; }
            set { this.fahne = value; }
        }

        public bool Ausrichten
        {
            get { return this.ausrichten; }
            set { this.ausrichten = value; }
        }

        public double? FaktorDurchmesser
        {
            get { return this.faktorDurchmesser; }
            set { this.faktorDurchmesser = value; }
        }

        public double FaktorDurchmesserEff
        {
            get { return this.faktorDurchmesserEff; }
            set { this.faktorDurchmesserEff = value; }
        }

        public double FaktorBlockEff
        {
            get { return this.faktorBlockEff; }
            set { this.faktorBlockEff = value; }
        }

        public int? Winkel
        {
            get { return this.winkel; }
            set { this.winkel = value; }
        }

        public double? Angle
        {
            get
            {
                // Converts the stored degrees to radians and keeps null as null, e.g. Winkel 90
                // reads as π/2 ≈ 1.5708.
                return this.winkel.HasValue ? Math.PI / 180.0 * this.winkel.Value : null;
            }
            set
            {
                if (value.HasValue)
                {
                    // Radians are rounded to whole degrees, so precision is lost: 0.5 rad is
                    // 28.65° and is stored as 29, which reads back as about 0.5061 rad. Math.Round
                    // rounds halves to even, so an exact 2.5° is stored as 2.
                    this.Winkel = (int)Math.Round(value.Value * 180D / Math.PI);
                }
                else
                {
                    this.Winkel = null;
                }
            }
        }
        #endregion

        #region Constructor / Destructor

        public MapPointConfigData()
        {
        }

        ~MapPointConfigData()
        {
        }
        #endregion

        #region Public methods


        /// <summary>
        /// Empty override; the finalizer is empty as well, so nothing is released.
        /// </summary>
        public override void Dispose()
        {
        }

        #endregion
    }
}
