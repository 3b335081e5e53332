/*
 * Variant of the profile binding list that shows each pair with key and value exchanged and
 * without height scaling. CopyTable swaps the pair while reading the profile table, WriteBack
 * swaps it back while writing, and CheckTabelle tests the swapped value column for repeats.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
	public class EvdaniaGerinneBindingList : EvdaniaProfilBindingList
	{
        public EvdaniaGerinneBindingList(SonderprofilDO profil) : 
            base(profil)
        {        }

        /// <summary>
        /// Runs from the base constructor before Result exists, so it must not use Result. Unlike
        /// the base version, it applies no Profilhoehe factor and calls no UpdateBreite.
        /// </summary>
        protected override void CopyTable()
        {
            if (m_OrgProfil.Tabelle == null)
            {
                m_OrgProfil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            }
            this.Clear();
            foreach (EvdaniaKeyValuePair<double, double> ikvp in m_OrgProfil.Tabelle)
            {
                this.Add(new EvdaniaKeyValuePair<double, double>(
                    System.Math.Round(ikvp.Value, m_iDecStellen), 
                    System.Math.Round(ikvp.Key, m_iDecStellen)));
            }
        }

        public override bool CheckTabelle()
        {
            // keine Zeile darf doppel vorhanden sein
            for (int i = 0; i < Count - 1; i++)
            {
                // Value here is the profile's key after the swap. Only neighbouring rows are
                // compared, so equal entries that are not adjacent pass.
                if (this[i].Value == this[i + 1].Value)
                {
                    m_strErrorMessage = string.Format(Properties.Resources.ProfilFehlerGleicheHohen, i);
                    return false;
                }
            }
            return true;
        }

        public override bool WriteBack()
        {
            // Each pair is written back with Key and Value exchanged again, with no division by a
            // height and no change to Profilhoehe or the ratio text.
            m_OrgProfil.Tabelle.Clear();
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
            {
                EvdaniaKeyValuePair<double, double> ikvpHilfe =
                    new EvdaniaKeyValuePair<double, double>(
                        ikvp.Value,
                        ikvp.Key);
                m_OrgProfil.Tabelle.Add(ikvpHilfe);
            }

            // Sonderbehandlung für Offene Profile
            if (m_OrgProfil is OffenesSonderprofilDO)
            {
                m_OrgProfil.DataHasChanged();
            }
            return true;
        }
    }
}
