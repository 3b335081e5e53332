using System;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Überschriebenes Object-Model für Blöcke mit DIN-Profilen.
    /// </summary>
    public class ProfilDIN
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfilDIN" /> class.
        /// </summary>
        /// <param name="art">The art.</param>
        /// <param name="hoehe">The hoehe.</param>
        public ProfilDIN(int art, int hoehe)
        {
            // The int is cast to EProfiltyp without a range check, so any value passes through and
            // an undefined one gives Breite 0.
            EPTyp = (EProfiltyp) art;
            Hoehe = hoehe;
            setbreite();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfilDIN" /> class.
        /// </summary>
        /// <param name="art">The art.</param>
        /// <param name="hoehe">The hoehe.</param>
        public ProfilDIN(string art, int hoehe)
        {
            // Any name that matches neither the mouth nor the egg resource string falls back to a
            // circle profile, including null.
            EPTyp = EProfiltyp.Kreis;
            if (art == Properties.Resources.EZebevProfilMaul)
                EPTyp = EProfiltyp.Maul;
            if (art == Properties.Resources.EZebevProfilEi)
                EPTyp = EProfiltyp.Ei;

            // Hoehe must be set before setbreite, because the width is derived from the type and
            // the height.
            Hoehe = hoehe;
            setbreite();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfilDIN" /> class.
        /// </summary>
        /// <param name="art">The art.</param>
        /// <param name="hoehe">The hoehe.</param>
        public ProfilDIN(EProfiltyp art, int hoehe)
        {
            EPTyp = art;
            Hoehe = hoehe;
            setbreite();
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Setbreites this instance.
        /// </summary>
        private void setbreite()
        {           
            // Width is fixed at construction; Hoehe and EPTyp have private setters, so it cannot
            // drift out of step later.
            Breite = ProfilListeDO.CalcBreite(EPTyp, Hoehe);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the EPTyp.
        /// </summary>
        /// <value>The EPTyp.</value>
        public EProfiltyp EPTyp { get; private set; }

        /// <summary>
        /// Gets or sets the art.
        /// </summary>
        /// <value>The art.</value>
        public string Art
        {
            get
            {
                // Only EiTyp1, Kreis and Maul have a display name; any other type gives an empty
                // string.
                switch (EPTyp)
                {
                    case EProfiltyp.Ei:
                        {
                            return Properties.Resources.EZebevProfilEi;
                        }
                    case EProfiltyp.Kreis:
                        {
                            return Properties.Resources.EZebevProfilKreis;
                        }
                    case EProfiltyp.Maul:
                        {
                            return Properties.Resources.EZebevProfilMaul;
                        }
                }

                return "";
            }
        }

        /// <summary>
        /// Gets the profil typ by name.
        /// </summary>
        /// <param name="typ">The typ.</param>
        /// <returns>EProfiltyp.</returns>
        public static EProfiltyp GetProfilTypByName(string typ)
        {
            // The reverse of Art: an unknown or null name maps to Kreis, the same fallback as the
            // string constructor.
            if (typ == Properties.Resources.EZebevProfilMaul)
                return EProfiltyp.Maul;
            if (typ == Properties.Resources.EZebevProfilEi)
                return EProfiltyp.Ei;            
            return EProfiltyp.Kreis;
        }

        /// <summary>
        /// Gets or sets the hoehe.
        /// </summary>
        /// <value>The hoehe.</value>
        public int Hoehe { get; private set; }

        /// <summary>
        /// Gets or sets the breite.
        /// </summary>
        /// <value>The breite.</value>
        public int Breite
        {
            get; private set;
        }
        #endregion

    }
}
