/*
 * Keeps an editable, bindable copy of a SonderprofilDO's table of double pairs and writes every
 * edit straight back into it. The constructor fills the list through the virtual CopyTable, which
 * rounds to m_iDecStellen places and scales by Profilhoehe when the profile is neither normalised
 * nor open. The edit methods change the list and then call WriteBack, which divides non-normalised
 * data by their largest key and stores that key as Profilhoehe. UpdateBreite and
 * RecalcSeitenverhaeltnis derive Profilbreite and the ratio text in Result from the list.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;

using Evdania.Extran.Data.DataObjects;
using Evdania.Basestructures;

namespace Evdania.HE_Editor.Core
{
	public class EvdaniaProfilBindingList : BindingList<EvdaniaKeyValuePair<double, double>>
	{
        /// <summary>
        /// Must not be null, because CopyTable reads its Tabelle from the constructor. WriteBack
        /// clears and refills that same collection on every edit.
        /// </summary>
        protected SonderprofilDO m_OrgProfil;

        /// <summary>
        /// Set by CheckTabelle when a check fails. A passing check does not clear it.
        /// </summary>
        protected string m_strErrorMessage;

        private Results m_results;
		public Results Result { get { return m_results; } set { m_results = value; } }

        /// <summary>
        /// Precision for every Math.Round here; it is 4 unless SetDecimalStellen changes it.
        /// </summary>
        protected int m_iDecStellen = 4;

        /// <summary>
        /// CopyTable runs before m_results exists, so overrides must not use Result.
        /// RecalcSeitenverhaeltnis comes last because it writes into m_results.
        /// </summary>
        public EvdaniaProfilBindingList(SonderprofilDO profil)
        {
            m_OrgProfil = profil;
            CopyTable();
            m_results = new Results();
            RecalcSeitenverhaeltnis();
        }

        public string ErrorMessage { get { return m_strErrorMessage; } set { m_strErrorMessage = value; } }

        public virtual void SetDecimalStellen(int iStellen)
        {
            // Values outside 0 to 6 are ignored. The new precision affects only later rounding, so
            // entries already in the list keep their digits.
            if (iStellen < 0 || iStellen > 6) return;
            m_iDecStellen = iStellen;
        }

        /// <summary>
        /// Wenn das Profil gelöscht wird oder nicht vorhanden ist, wird die 
        /// BindingList gelöscht, aber nicht ins Profil zurück geschrieben.
        /// </summary>
        public void ClearList()
        {
            Clear();
            // No WriteBack or UpdateBreite follows, so Profilhoehe and Profilbreite keep their
            // previous values.
            if (!m_OrgProfil.IsDeleted())
            {
                m_OrgProfil.Tabelle.Clear();
            }
        }

        public void RecalcSeitenverhaeltnis()
        {
            if (m_OrgProfil == null)
            {
                return;
            }
            // Open profiles leave the previous ratio text in Result untouched.
            if (m_OrgProfil is OffenesSonderprofilDO)
            {
                return;
            }
            double dMaxHoehe = Double.MinValue;
            double dMaxBreite = Double.MinValue;
            double dMinBreite = Double.MaxValue;
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
            {
                dMaxHoehe = Math.Max(dMaxHoehe, ikvp.Key);
                dMaxBreite = Math.Max(dMaxBreite, ikvp.Value);
                dMinBreite = Math.Min(dMinBreite, ikvp.Key);
            }

            // Height is the key span, the largest key minus the smallest, which is kept in
            // dMinBreite. Width is the largest value.
            dMaxHoehe = dMaxHoehe - dMinBreite;
            // Example: keys 0 and 2 with largest value 1 give height 2, width scaled to 0.5, and a
            // text ending in 2 : 4. An empty list keeps the MinValue start, fails this test and
            // gives n.A.
            if (dMaxBreite > 0 && dMaxHoehe > 0)
            {
                double dHilfe = 1 / dMaxHoehe;
                dMaxBreite = dMaxBreite * dHilfe;
                m_results.Seitenverhaeltnis = String.Format("{0} : {1} = 2 : {2}", Properties.Resources.Breite,
                                              Properties.Resources.Hoehe, Math.Round(1 / dMaxBreite, m_iDecStellen) * 2);
            }
            else m_results.Seitenverhaeltnis = "n.A.";
        }

        /// <summary>
        /// Rounds the caller's object in place, so the pair passed to AddNew or InsertItemAt is
        /// itself changed.
        /// </summary>
        private void RoundItem(EvdaniaKeyValuePair<double, double> item)
        {
            item.Key = Math.Round(item.Key, m_iDecStellen);
            item.Value = Math.Round(item.Value, m_iDecStellen);
        }

        /// <summary>
        /// Unlike the add and remove methods, no UpdateBreite follows the WriteBack, so
        /// Profilbreite is not refreshed here.
        /// </summary>
        public virtual void SetAt(int i, double dKey, double dValue)
        {
            this[i].Key = Math.Round(dKey, m_iDecStellen);
            this[i].Value = Math.Round(dValue, m_iDecStellen);
            WriteBack();
        }

        public virtual void SetKeyAt(int i, double d)
        {
            this[i].Key = Math.Round(d, m_iDecStellen);
            WriteBack();
        }

        public virtual void SetValueAt(int i, double d)
        {
            this[i].Value = Math.Round(d, m_iDecStellen);
            WriteBack();
        }

        /// <summary>
        /// Shifts keys so the smallest is 0, but only when it is positive. It then scales keys and
        /// values by one factor so the largest key is 1, and copies the result into the profile
        /// table without touching Profilhoehe. Example: keys 2, 4, 6 become 0, 2, 4 and then 0,
        /// 0.5, 1, with the values divided by 4 and never shifted.
        /// </summary>
        public void UmrechnungInStandardisiert()
        {
            double dHMax = double.MinValue;
            // erst mal sonderfälle 
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this) dHMax = Math.Max(dHMax, ikvp.Key);
            // nur ein brechpunkt
            if (dHMax == 0.0)
            {
                return;
            }
            double dHMin = Double.MaxValue;
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this) dHMin = Math.Min(dHMin, ikvp.Key);
            if (dHMin == 0.0 && dHMax == 1.0)
            {
                return;
            }
            // "schieben" ?
            if (dHMin > 0)
            {
                foreach (EvdaniaKeyValuePair<double, double> ikvp in this) ikvp.Key -= dHMin;
            }
            double dRMax = Double.MinValue;
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this) dRMax = Math.Max(dRMax, ikvp.Key);
            if (dRMax > 1.0)
            {
                foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
                {
                    ikvp.Key = Math.Round((ikvp.Key / dRMax), m_iDecStellen);
                    ikvp.Value = Math.Round((ikvp.Value / dRMax), m_iDecStellen);
                }
            }
            else if (dRMax < 1.0 && dRMax > 0.0)
            {
                double dFact = 1.0 / dRMax;
                foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
                {
                    ikvp.Key = Math.Round((ikvp.Key * dFact), m_iDecStellen);
                    ikvp.Value = Math.Round((ikvp.Value * dFact), m_iDecStellen);
                }
            }
            if (m_OrgProfil.Tabelle == null)
            {
                m_OrgProfil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            }
            m_OrgProfil.Tabelle.Clear();
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this) m_OrgProfil.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(ikvp.Key, ikvp.Value));
        }

        public void ReReadTable()
        {
            CopyTable();
        }

        /// <summary>
        /// Unlike CopyTable, the factor stays 1 and the method is not virtual. The stored table is
        /// shown as is, without Profilhoehe scaling or a derived class's key and value swap, and
        /// UpdateBreite then works on these values.
        /// </summary>
        public void RefreshBindingList()
        {
            this.Clear();
            double factor = 1;
            foreach (EvdaniaKeyValuePair<double, double> ikvp in m_OrgProfil.Tabelle)
            {
                this.Add(new EvdaniaKeyValuePair<double, double>(Math.Round(ikvp.Key * factor, m_iDecStellen),
                    Math.Round(ikvp.Value * factor, m_iDecStellen)));
            }
            UpdateBreite();
        }

        protected virtual void CopyTable()
        {
            if (m_OrgProfil.Tabelle == null)
            {
                m_OrgProfil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            }
            // Example: with Profilhoehe 2.5, a stored key of 0.4 is shown as 1.0, which undoes the
            // division in WriteBack. Normalised or open profiles, and a Profilhoehe of 0 or less,
            // keep factor 1.
            double factor = 1; //Faktor für das Refreshen der Werte falls prof.Normiert true ist.
            // hier gibt eine special condition innerhalb des programms für die HE- profile eine sonderbehandlung
            // ich stelle im editor normierte HE-profile dar
            if (m_OrgProfil.Normiert == false && !(m_OrgProfil is OffenesSonderprofilDO) && m_OrgProfil.Profilhoehe > 0)
            {
                factor = m_OrgProfil.Profilhoehe;
            }
            this.Clear();
            foreach (EvdaniaKeyValuePair<double, double> ikvp in m_OrgProfil.Tabelle)
            {
                this.Add(new EvdaniaKeyValuePair<double, double>(Math.Round(ikvp.Key * factor, m_iDecStellen),
                    Math.Round(ikvp.Value * factor, m_iDecStellen)));
            }

            UpdateBreite();
        }

        public void UpdateBreite()
        {
            if (m_OrgProfil.Normiert == false && !(m_OrgProfil is OffenesSonderprofilDO))
            {
                // Because maxBreite starts at 0, an empty list or one with only negative values
                // sets Profilbreite to 0.
                double maxBreite = 0;
                foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
                {
                    maxBreite = maxBreite < ikvp.Value ? ikvp.Value : maxBreite;
                }
                if (maxBreite != m_OrgProfil.Profilbreite) m_OrgProfil.Profilbreite = maxBreite;
            }
        }

        public virtual bool CheckTabelle()
        {
            // keine Zeile darf doppel vorhanden sein
            for (int i = 0; i < Count - 1; i++)
            {
                // Only neighbouring rows are compared, so equal keys that are not adjacent pass.
                // The message gets the zero-based index of the pair's first row.
                if (this[i].Key == this[i + 1].Key)
                {
                    m_strErrorMessage = String.Format(Properties.Resources.ProfilFehlerGleicheHohen, i);
                    return false;
                }
            }

            if (m_OrgProfil.Normiert == true)
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Key > 1.0)
                    {
                        m_strErrorMessage = Properties.Resources.ProfilFehlerNormierteHoehenGroesserEins;
                        return false;
                    }
                }
            }
            return true;
        }

        public bool RemoveItem(EvdaniaKeyValuePair<double, double> ikvp)
        {
            bool ret = Remove(ikvp);
            WriteBack();
            UpdateBreite();
            return ret;
        }

        public void RemoveItemAt(int iIndex)
        {
            RemoveAt(iIndex);
            WriteBack();
            UpdateBreite();
        }
        public void InsertItemAt(int iIndex, EvdaniaKeyValuePair<double, double> ikvp)
        {
            RoundItem(ikvp);
            InsertItem(iIndex, ikvp);
            WriteBack();
            UpdateBreite();
        }
        public void AddNew(EvdaniaKeyValuePair<double, double> ikvp)
        {
            RoundItem(ikvp);
            this.Add(ikvp);
            WriteBack();
            UpdateBreite();
        }

        public virtual bool WriteBack()
        {
            //// neues profil machen
            double dOffset = 1.0;
            // Non-normalised data are divided by the largest key, which becomes Profilhoehe. For
            // example, keys 0, 0.5 and 2 are stored as 0, 0.25 and 1 with Profilhoehe 2.
            // Normalised data keep offset 1, so their Profilhoehe is set to 1.
            if (m_OrgProfil.Normiert == false)
            {
                dOffset = 0.0;
                foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
                {
                    dOffset = Math.Max(dOffset, ikvp.Key);
                }
                // An empty list, or keys all at or below 0, leave 0 here; it is replaced by 1 so
                // nothing is divided by zero.
                if (dOffset == 0) dOffset = 1;
            }

            RecalcSeitenverhaeltnis();

            m_OrgProfil.Tabelle.Clear();
            foreach (EvdaniaKeyValuePair<double, double> ikvp in this)
            {
                EvdaniaKeyValuePair<double, double> ikvpHilfe =
                    new EvdaniaKeyValuePair<double, double>(
                        ikvp.Key / dOffset,
                        ikvp.Value / dOffset);
                m_OrgProfil.Tabelle.Add(ikvpHilfe);
            }
            m_OrgProfil.Profilhoehe = dOffset;
            return true;
        }
    }
}
