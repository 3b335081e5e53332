/*
 * Wraps a SonderprofilDO, passing through its name, short label, closed flag and normed flag, and
 * adds usage data. Anzahl and Laenge start at zero and can only be set within the assembly.
 * MinHoehe and MaxHoehe change only through SetHoehe, which widens the recorded height range.
 */
namespace Evdania.Extran.Data.DataObjects
{
    public class SonderprofilVerwendung
    {
        #region private Felder

        /// <summary>
        /// Four properties read through this reference, so it must be non-null.
        /// </summary>
        private SonderprofilDO profil;

        #endregion

        public string Name
        {
            get
            {
                return profil.Name;
            }
        }

        public int Anzahl
        {
            get;
            internal set;
        }

        public double Laenge
        {
            get;
            internal set;
        }

        public string Kurzbezeichnung
        {
            get
            {
                return profil.Kurzbezeichnung;
            }
        }

        public bool Geschlossen
        {
            get
            {
                return profil.Geschlossen;
            }
        }

        public bool Standardisiert
        {
            get
            {
                return profil.Normiert;
            }
        }

        public int MinHoehe
        {
            get; private set;
        }

        public int MaxHoehe
        {
            get; private set;
        }

        public void SetHoehe(double? mm)
        {
            // A null height leaves the range unchanged.
            if (!mm.HasValue) return;
            // The cast truncates toward zero, so 250.7 becomes 250.
            int hoehe = (int)mm.Value;
            // Zero means no height is recorded yet. So the first height 250 sets both MinHoehe and
            // MaxHoehe to 250.
            if (this.MinHoehe == 0)
                this.MinHoehe = hoehe;
            if (hoehe < this.MinHoehe)
                this.MinHoehe = hoehe;
            if (hoehe > this.MaxHoehe)
                this.MaxHoehe = hoehe;
        }

        /// <summary>
        /// custom class to save values by MyProdukte
        /// </summary>
        public SonderprofilVerwendung(SonderprofilDO profil)
        {
            this.profil = profil;
            this.Anzahl = 0;
            this.Laenge = 0;
            this.MinHoehe = 0;
            this.MaxHoehe = 0;
        }
    }
}
