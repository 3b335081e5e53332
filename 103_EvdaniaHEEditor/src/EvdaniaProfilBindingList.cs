/*
 * Presents a profile's stored table of key/value pairs as an editable BindingList for a grid, and
 * keeps the list and the profile's Tabelle in step. Loading goes through CopyTable, which scales
 * stored pairs up by Profilhoehe for non-normalized closed profiles. Each edit method then calls
 * WriteBack, which divides by the largest key, rewrites Tabelle and stores that key as
 * Profilhoehe, so loading and writing undo each other. WriteBack also refreshes the aspect-ratio
 * text in the Results object, which notifies bound controls. The add, insert and remove methods
 * follow it with UpdateBreite. The Gerinne subclass swaps key and value on both paths and skips
 * the scaling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// .Net Interface. Diese Klasse dient zur Anbindung der Profile im DatagridView.
    /// </summary>
    public class Results : INotifyPropertyChanged
    {
        protected string m_strSeitenverhaeltnis;

        public Results()
        {
            this.m_strSeitenverhaeltnis = "";
        }

        public virtual string Seitenverhaeltnis
        {
            get { return this.m_strSeitenverhaeltnis; }
            set
            {
                // Only a real change raises PropertyChanged, so assigning the same text again
                // causes no rebinding.
                if (this.m_strSeitenverhaeltnis != value)
                {
                    this.m_strSeitenverhaeltnis = value;
                    Notify("Seitenverhaeltnis");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Pairs are changed in place through their Key and Value setters, so rounding or shifting here
    /// alters the very objects the grid shows.
    /// </summary>
    public class EvdaniaProfilBindingList : BindingList<EvdaniaKeyValuePair<double, double>>
    {
        protected SonderprofilDO m_OrgProfil;
        protected string m_strErrorMessage;
        /// <summary>
        /// Decimal places for every Math.Round in this class; defaults to 4 and is changed only
        /// through SetDecimalStellen.
        /// </summary>
        protected int m_iDecStellen = 4;
        private HE_Editor.Results m_results;

        public EvdaniaProfilBindingList(SonderprofilDO profil)
        { 
            m_OrgProfil = profil;
            // CopyTable runs before m_results exists; the base version only calls UpdateBreite, so
            // Results is not touched yet. A subclass override also runs here, before its own
            // constructor body.
            CopyTable();
            m_results = new Results();
            // For the Gerinne subclass this computes the ratio on the swapped pairs.
            RecalcSeitenverhaeltnis();
        }
        public HE_Editor.Results Result
        {
            get { return m_results; }
            set { m_results = value; }
        }
        public string ErrorMessage
        {
            get { return m_strErrorMessage; }
            set { m_strErrorMessage = value; }
        }

        public virtual void SetDecimalStellen(int iStellen)
        {
            // Values outside 0 to 6 are ignored without notice, and already loaded items keep
            // their old rounding until the next read or write.
            if (iStellen < 0 || iStellen > 6)
            {
                return;
            }
            m_iDecStellen = iStellen;
        }

        /// <summary>
        /// Löscht die aktuellen Daten aus der Liste.
        /// </summary>
        public void ClearList()
        {
            Clear();
            // The grid rows are always cleared; the stored table is left alone for a profile
            // marked deleted.
            if (!m_OrgProfil.IsDeleted())
            {
                m_OrgProfil.Tabelle.Clear();
            }            
        }

        public void RecalcSeitenverhaeltnis()
        {
            if (null != m_OrgProfil)
            {
                // Open profiles get no ratio, and the previous text stays as it was.
                if (m_OrgProfil is OffenesSonderprofilDO)
                {
                    // Kein Seitenverhaeltnis
                    return;
                }

                // START RECALCULATION
                double xmax = Double.MinValue;
                double ymax = Double.MinValue;
                double xmin = Double.MaxValue;
                foreach (EvdaniaKeyValuePair<double, double> pair in this)
                {
                    xmax = Math.Max(xmax, pair.Key);
                    ymax = Math.Max(ymax, pair.Value);
                    xmin = Math.Min(xmin, pair.Key);
                }
                // Turns xmax into the key span. Example: keys 0 to 2 and largest value 1.5 give
                // span 2, ymax 0.75 after scaling, 1/0.75 rounded to 1.3333, shown as 2 : 2.6666.
                xmax -= xmin;
                if (ymax > 0.0 && xmax > 0.0)
                {
                    double faktor = 1 / xmax;
                    ymax = ymax * faktor;
                    m_results.Seitenverhaeltnis = "Breite : Höhe = 2 : " + (Math.Round(1 / ymax, m_iDecStellen) * 2);
                }
                else
                {
                    // An empty list leaves the span negative, so it lands here, as does a table
                    // with no positive value or zero span.
                    m_results.Seitenverhaeltnis = "n.A.";
                }
            }
        }

        /// <summary>
        /// Setzt Objekt auf die anzuzeigenden Dezimalstellen
        /// </summary>
        /// <param name="item"></param>
        private void RoundItem(EvdaniaKeyValuePair<double,double> item)
        {
            // Changes the caller's object itself; no copy is made.
            item.Key   = Math.Round(item.Key, m_iDecStellen);
            item.Value = Math.Round(item.Value, m_iDecStellen);
        }

        public virtual void SetAt(int i, double dKey, double dValue)
        {
            // Rounds before writing back, so the list shows the precision WriteBack stores.
            // Profilbreite is not refreshed here, unlike in the add and remove methods.
            this[i].Key   = Math.Round(dKey, m_iDecStellen);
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
        /// Shifts keys so the smallest becomes 0 when it was positive. It then scales keys and
        /// values by one factor so the largest key becomes 1. Example: keys 2 to 4 with values up
        /// to 1 shift to 0 to 2 and are divided by 2, giving keys 0 to 1 and values up to 0.5.
        /// </summary>
        public void UmrechnungInStandardisiert()
        {
            double xmax = Double.MinValue;
            foreach (EvdaniaKeyValuePair<double, double> pair in this)
            {
                xmax = Math.Max(xmax, pair.Key);
            }
            // A largest key of 0 leaves everything unchanged. So does a table already spanning
            // exactly 0 to 1, and in that case Tabelle is not rewritten.
            if (xmax == 0.0)
            {
                return;
            }
            double xmin = Double.MaxValue;
            foreach (EvdaniaKeyValuePair<double, double> pair in this)
            {
                xmin = Math.Min(xmin, pair.Key);
            }
            if (xmin == 0.0 && xmax == 1.0)
            {
                return;
            }
            
            // Min der X-Werte auf 0? => Verschiebung
            if (xmin > 0.0)
            {
                foreach (EvdaniaKeyValuePair<double, double> pair in this)
                {
                    pair.Key = pair.Key - xmin;
                }
            }

            // Max X Wert neu holen und verifizieren
            double xmax2 = Double.MinValue;
            foreach (EvdaniaKeyValuePair<double, double> pair in this)
            {
                xmax2 = Math.Max(xmax2, pair.Key);
            }

            // Dividing above 1 and multiplying by the reciprocal below 1 give the same scale; a
            // largest key of exactly 1 is left unscaled.
            if (xmax2 > 1.0)
            {
                foreach (EvdaniaKeyValuePair<double, double> pair in this)
                {
                    pair.Key   = Math.Round((double)pair.Key / xmax2, m_iDecStellen);
                    pair.Value = Math.Round((double)pair.Value / xmax2, m_iDecStellen);
                }
            }
            else if (xmax2 < 1.0)
            {
                // Skalierung
                double faktor = 1 / xmax2;
                foreach (EvdaniaKeyValuePair<double, double> pair in this)
                {
                    pair.Key = Math.Round(pair.Key * faktor, m_iDecStellen);
                    pair.Value = Math.Round(pair.Value * faktor, m_iDecStellen);
                }
            }
            // Normiert einfügen.
            if (m_OrgProfil.Tabelle == null)
            {
                m_OrgProfil.Tabelle = new List<EvdaniaKeyValuePair<double, double>>();
            }
            m_OrgProfil.Tabelle.Clear();
            foreach (EvdaniaKeyValuePair<double,double> pair in this)
            {
                m_OrgProfil.Tabelle.Add(new EvdaniaKeyValuePair<double,double>(pair.Key, pair.Value));
            }
        }

        /// <summary>
        /// Initialisiert beschreiben Tabelle neu
        /// </summary>
        public void ReReadTable()
        {
            // Discards list edits not yet written back and reloads from Tabelle.
            CopyTable();
        }
     
        protected virtual void CopyTable()
        {
            if (null == m_OrgProfil.Tabelle)
            {
                m_OrgProfil.Tabelle = new List<EvdaniaKeyValuePair<double, double>>();
            }
            double hoehenfaktor = 1.0;
            // Stored tables of non-normalized closed profiles hold pairs divided by Profilhoehe;
            // multiplying restores display units, the inverse of WriteBack.
            if (!m_OrgProfil.Normiert && !(m_OrgProfil is OffenesSonderprofilDO))
            {
                hoehenfaktor = m_OrgProfil.Profilhoehe;
            }
            this.Clear();
            foreach (EvdaniaKeyValuePair<double, double> pair in m_OrgProfil.Tabelle)
            {
                Add(new EvdaniaKeyValuePair<double, double>(Math.Round(pair.Key   * hoehenfaktor, m_iDecStellen),
                                                   Math.Round(pair.Value * hoehenfaktor, m_iDecStellen)));
            }
            // Recomputes Profilbreite from the freshly loaded values.
            UpdateBreite();
        }

        /// <summary>
        /// Aktualisiert die Max. Profilbreite im Element
        /// </summary>
        public void UpdateBreite()
        {
            // Profilbreite becomes the largest value, never below 0, and is assigned only when it
            // differs.
            if (!m_OrgProfil.Normiert && null == (m_OrgProfil as OffenesSonderprofilDO))
            {
                double dBreite = 0.0;
                foreach (EvdaniaKeyValuePair<double, double> pair in this)
                {
                    if (pair.Value > dBreite)
                    {
                        dBreite = pair.Value;
                    }
                }
                if (dBreite != m_OrgProfil.Profilbreite)
                {
                    m_OrgProfil.Profilbreite = dBreite;
                }
            }
        }

        /// <summary>
        /// Überprüft die Profile auf korrekte Wertepaare
        /// <list type="Bullet">
        /// <item>Keine gleichen Höhenwerte</item>
        /// <item>Bei Normiert &lt;= 1</item>
        /// </list>
        /// </summary>
        /// <returns></returns>
        public virtual bool CheckTabelle()
        {
            // Only neighbouring rows are compared, so equal keys are caught only when adjacent.
            // The message receives the zero-based index of the first of the two.
            for (int i = 0; i < Count - 1; i++)
            {
                if (this[i].Key ==
                    this[i + 1].Key)
                {
                    m_strErrorMessage =
                        String.Format(Evdania.HE_Editor.Properties.Resources.ProfilFehlerGleicheHohen, 
                                      i);
                    return false;
                }
            }
            // Normalized profiles additionally reject any key above 1.
            if (m_OrgProfil.Normiert)
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Key > 1)
                    {
                        m_strErrorMessage = Evdania.HE_Editor.Properties.Resources.ProfilFehlerNormierteHoehenGroesserEins;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Erweiterung für Delete Eintrag
        /// </summary>
        /// <param name="ikvp"></param>
        /// <returns></returns>
        public bool RemoveItem(EvdaniaKeyValuePair<double, double> ikvp)
        {
            // WriteBack and UpdateBreite run whether or not the item was found.
            bool ret = this.Remove(ikvp);
            this.WriteBack();
            this.UpdateBreite();
            return ret;
        }

        public void RemoveItemAt(int iIndex)
        {
            this.RemoveAt(iIndex);
            this.WriteBack();
            this.UpdateBreite();
        }

        /// <summary>
        /// Fügt einen gerundeten Eintrag an der Position ein
        /// </summary>
        /// <param name="iIndex"></param>
        /// <param name="ikvp"></param>
        public void InsertItemAt(int iIndex, EvdaniaKeyValuePair<double, double> ikvp)
        {
            // RoundItem changes the caller's object before insertion, so the stored item already
            // has the display precision.
            RoundItem(ikvp);
            base.InsertItem(iIndex, ikvp);
            this.WriteBack();
            this.UpdateBreite();
        }
        public void AddNew(EvdaniaKeyValuePair<double, double> ikvp)
        {
            RoundItem(ikvp);
            base.Add(ikvp);
            this.WriteBack();
            this.UpdateBreite();
        }
        
        public virtual bool WriteBack()
        {
            double hoehenfaktor = 1.0;
            // For non-normalized profiles the largest key becomes the divisor, and an empty or
            // all-zero list falls back to 1. Example: pairs (0,0) and (2,1.5) are stored as (0,0)
            // and (1,0.75) with Profilhoehe 2.
            if (!m_OrgProfil.Normiert)
            {
                hoehenfaktor = 0.0;
                foreach (EvdaniaKeyValuePair<double, double> pair in this)
                {
                    hoehenfaktor = Math.Max(hoehenfaktor, pair.Key);
                }
                if (hoehenfaktor == 0)
                {
                    hoehenfaktor = 1.0;
                }
            }
            RecalcSeitenverhaeltnis();
            m_OrgProfil.Tabelle.Clear();
            foreach (EvdaniaKeyValuePair<double, double> pair in this)
            {
                EvdaniaKeyValuePair<double, double> item = new EvdaniaKeyValuePair<double, double>(Math.Round(pair.Key/hoehenfaktor, m_iDecStellen),
                                                                                                         Math.Round(pair.Value/hoehenfaktor, m_iDecStellen));
                m_OrgProfil.Tabelle.Add(item);
            }
            // A normalized profile gets Profilhoehe 1.
            m_OrgProfil.Profilhoehe = hoehenfaktor;
            return true;
        }
    }

    /// <summary>
    /// Stores each pair with key and value swapped, so the grid's Value column holds the stored
    /// key. No height scaling is applied on read or write.
    /// </summary>
    public class EvdaniaGerinneBindingList : EvdaniaProfilBindingList
    {
        public EvdaniaGerinneBindingList(SonderprofilDO profil) : base(profil)
        { }

        /// <summary>
        /// Replaces the base loading and runs from the base constructor. Unlike the base version,
        /// it does not call UpdateBreite.
        /// </summary>
        protected override void CopyTable()
        {
            if (null == m_OrgProfil.Tabelle)
            {
                m_OrgProfil.Tabelle = new List<EvdaniaKeyValuePair<double, double>>();
            }
            this.Clear();
            foreach (EvdaniaKeyValuePair<double, double> pair in m_OrgProfil.Tabelle)
            {
                Add(new EvdaniaKeyValuePair<double, double>(Math.Round(pair.Value, m_iDecStellen),
                                                                Math.Round(pair.Key, m_iDecStellen)));
            }
        }
        /// <summary>
        /// Überprüft die Profile auf korrekte Wertepaare
        /// <list type="Bullet">
        /// <item>Keine gleichen Höhenwerte</item>
        /// </list>
        /// </summary>
        /// <returns></returns>
        public override bool CheckTabelle()
        {
            // Checks the Value column because it holds the stored keys after the swap; no upper
            // bound of 1 applies.
            for (int i = 0; i < Count - 1; i++)
            {
                if (this[i].Value ==
                    this[i + 1].Value)
                {
                    m_strErrorMessage =
                        String.Format(Evdania.HE_Editor.Properties.Resources.ProfilFehlerGleicheHohen,
                                      i);
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Writes the swapped pairs as they are, without rounding, height scaling, a Profilhoehe
        /// update or a new aspect ratio.
        /// </summary>
        public override bool WriteBack()
        {
            m_OrgProfil.Tabelle.Clear();
            foreach (EvdaniaKeyValuePair<double, double> pair in this)
            {
                EvdaniaKeyValuePair<double, double> item = new EvdaniaKeyValuePair<double, double>(pair.Value, pair.Key);
                m_OrgProfil.Tabelle.Add(item);
            }
            return true;
        }
    }
}
