/*
 * Describes an infiltration element, a concrete storage structure that adds an element type, the
 * soil's hydraulic conductivity, optional dimensions and a storage coefficient to
 * SpeicherbauwerkHec and its inherited height-to-surface table. No check ties the filled
 * dimensions to Typ.
 */
using System.ComponentModel;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    [HEConnectUsable]
    public class VersickerungselementHec : SpeicherbauwerkHec
    {
        #region Felder
        /// <summary>
        /// Non-nullable enum, value 0 until set.
        /// </summary>
        protected EVersickerungselement m_Typ;
        /// <summary>
        /// A single conductivity, unlike the two in RegenwasserbehandlungHec; non-nullable, so it
        /// reads 0 when unset while the dimensions below read null.
        /// </summary>
        protected double m_HydrLeitfaehigkeit;
        /// <summary>
        /// Length, width and height are independent; no volume is derived from them here.
        /// </summary>
        protected double? m_Laenge;
        protected double? m_Breite; // Mulden
        protected double? m_Hoehe;  //Mulden oder Rigole
        /// <summary>
        /// Integer, unlike the double dimensions beside it, so a fractional diameter cannot be
        /// stored.
        /// </summary>
        protected int? m_Durchmesser;  //Schachtdrainage oder Rigole
        /// <summary>
        /// Nullable; null means no coefficient was given.
        /// </summary>
        protected double? m_Speicherkoeffizient;
        #endregion

        #region Eigenschaften
        /// <summary>
        /// Typ (enum)
        /// </summary>
        [Description("Versickerungselementtyp")]
        public EVersickerungselement Typ
        {
            get { return m_Typ; }
            set { m_Typ = value; }
        }

        /// <summary>
        /// Hydraulische leitfaehigkeit kf des umgebenden bodens
        /// </summary>
        [Description("Hydraulische Leitfähigkeit kf des umgebenden Bodens")]
        public double HydrLeitfaehigkeit
        {
            get { return m_HydrLeitfaehigkeit; }
            set { m_HydrLeitfaehigkeit = value; }
        }

        /// <summary>
        /// Laenge der Rigole
        /// </summary>
        [Description("Länge der Rigole")]
        public double? Laenge
        {
            get { return m_Laenge; }
            set { m_Laenge = value; }
        }

        /// <summary>
        /// Breite der Rigole
        /// </summary>
        [Description("Breite der Rigole")]
        public double? Breite
        {
            get { return m_Breite; }
            set { m_Breite = value; }
        }

        /// <summary>
        /// Höhe der Rigole
        /// </summary>
        [Description("Höhe der Rigole")]
        public double? Hoehe
        {
            get { return m_Hoehe; }
            set { m_Hoehe = value; }
        }

        /// <summary>
        /// Schachtdurchmesser
        /// </summary>
        [Description("Schachtdurchmesser")]
        public int? Durchmesser
        {
            get { return m_Durchmesser; }
            set { m_Durchmesser = value; }
        }

        /// <summary>
        /// Speicherkoeffizient der Rigole nach DWA-A 138
        /// </summary>
        [Description("Speicherkoeffizient der Rigole nach DWA-A 138")]
        public double? Speicherkoeffizient
        {
            get { return m_Speicherkoeffizient; }
            set { m_Speicherkoeffizient = value; }
        }
        #endregion
    }
}
