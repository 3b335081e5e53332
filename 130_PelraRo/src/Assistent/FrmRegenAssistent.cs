using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using PelraRo.Properties;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Das Formular des Modellregen-Assistenten: Titel und Anweisung oben, die aktuelle Seite im Inhaltsbereich,
    /// die Schaltflächen Zurück/Weiter/Abbrechen unten. Die letzte Seite erstellt über
    /// <see cref="ErstelleRegenreihe"/> die Regenreihe im System.
    /// </summary>
    public class FrmRegenAssistent : Form
    {
        private readonly EvdaniaSystem m_ExtranSystem;

        private Label lblTitel;
        private Label lblAnweisung;
        internal Panel panelInhalt;
        private Button btnPrevious;
        private Button btnNext;
        private Button btnCancel;

        internal ucPageBase currentPage;

        internal ucAssistPageStart PageStart;
        internal ucAssistPageDauer PageDauer;
        internal ucAssistPageVerteilung PageVerteilung;
        internal ucAssistPageMengeArt PageMenge;
        internal ucAssistPageKostra PageKostra;
        internal ucAssistPageZebev PageZebev;
        internal ucAssistPageDIN1986 PageDIN1986;
        internal ucAssistPageEnd PageEnde;

        /// <summary>
        /// Die Seiten werden alle vorab erstellt, da spätere Seiten die Eingaben früherer lesen; die Startseite
        /// setzt zuerst das Formular für alle Seiten.
        /// </summary>
        public FrmRegenAssistent(EvdaniaSystem extranSystem)
        {
            m_ExtranSystem = extranSystem;
            InitializeComponent();

            PageStart = new ucAssistPageStart();
            PageStart.Formular = this;
            PageDauer = new ucAssistPageDauer();
            PageVerteilung = new ucAssistPageVerteilung();
            PageMenge = new ucAssistPageMengeArt();
            PageKostra = new ucAssistPageKostra();
            PageZebev = new ucAssistPageZebev();
            PageDIN1986 = new ucAssistPageDIN1986();
            PageEnde = new ucAssistPageEnd();

            panelInhalt.Controls.Add(PageStart);
            PageStart.Init();
        }

        public EvdaniaSystem ExtranSystem
        {
            get { return m_ExtranSystem; }
        }

        /// <summary>
        /// Die erstellte Regenreihe (null, solange der Assistent nicht abgeschlossen ist).
        /// </summary>
        public RegenreiheDO Regenreihe { get; private set; }

        public string Titel
        {
            set { lblTitel.Text = value; }
        }

        public string Anweisung
        {
            set { lblAnweisung.Text = value; }
        }

        public Button NextButton
        {
            get { return btnNext; }
        }

        public Button PrevButton
        {
            get { return btnPrevious; }
        }

        /// <summary>
        /// Erstellt aus den Eingaben der Seiten die Regenreihe: Block-, Standard- und DVWK-Regen aus der Menge,
        /// Euler-Regen aus den KOSTRA-Werten (KOSTRA-DWD 2020: aus dem Rasterfeld) oder der Regenspende (ZebEv).
        /// </summary>
        public void ErstelleRegenreihe()
        {
            int intervall = PageDauer.IntervallBreite;
            int dauer = (int)PageDauer.Dauer;
            DateTime anfang = PageDauer.AnfangZeitraum;
            DateTime ende = PageDauer.EndeZeitraum;
            RegenVerteilungsArt art = PageVerteilung.GetRegenverteilung();
            RegenUtil util = new RegenUtil();
            List<Evdania.Basestructures.EvdaniaKeyValuePair<DateTime, double?>> werte;

            bool euler = art == RegenVerteilungsArt.Euler1 || art == RegenVerteilungsArt.Euler2;
            double jahr = PageVerteilung.Jaehrlichkeit;
            if (!euler)
            {
                werte = util.Create(anfang, ende, PageVerteilung.Wert, intervall, art);
            }
            else if (PageMenge.MengenVerfahren == MengeVerfahren.Reinhold)
            {
                werte = util.CreateEuler(anfang, ende, PageVerteilung.EulerTyp, MengeVerfahren.Reinhold, DatenTyp.Kostra,
                    dauer, jahr, PageZebev.Regenspende, 0, new double[0], intervall);
            }
            else if (PageKostra.KostraTyp == EKostraTyp.Kostra2020)
            {
                // Die Summenhöhen je Intervall kommen aus dem Rasterfeld und werden direkt verteilt.
                double[] hoehen = new RegenUtilKostra().GetWerteKostra2020(PageDIN1986.Parameter, jahr, dauer / intervall,
                    intervall, PageKostra.Spalte, PageKostra.Zeile);
                werte = util.CreateEuler(anfang, ende, PageVerteilung.EulerTyp, MengeVerfahren.Kostra, DatenTyp.Direkteingabe,
                    dauer, jahr, 0, hoehen.Length, hoehen, intervall);
            }
            else
            {
                // Die Werte der älteren Ausgaben (2000: sechs, 2010/2010R: vier Dauerstufen) rechnet 033 je Ausgabe.
                double[] kostra = PageKostra.Getwerte();
                werte = new Evdania.Langzeit.RegenUtil().CreateEuler(anfang, ende, (Evdania.Langzeit.EulerTyp)PageVerteilung.EulerTyp,
                    Evdania.Langzeit.MengeVerfahren.Kostra, Evdania.Langzeit.DatenTyp.Kostra, dauer, jahr, 0, kostra.Length, kostra,
                    intervall, PageKostra.KostraTyp);
            }

            RegenreiheDO regen = m_ExtranSystem.CreateEntity<RegenreiheDO>();
            regen.Name = PageStart.RegenreiheName;
            regen.Modellregen = true;
            regen.Intervallbreite = intervall;
            regen.Kommentar = PageEnde.GetKommentar();
            if (euler)
            {
                regen.Dauerstufe = dauer;
                regen.Wiederkehrzeit = jahr;
            }
            regen.Niederschlag = werte;
            regen.AktualisiereGrenzen();

            Regenreihe = regen;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            currentPage.Next();
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            currentPage.Previous();
        }

        private void InitializeComponent()
        {
            lblTitel = new Label();
            lblAnweisung = new Label();
            panelInhalt = new Panel();
            btnPrevious = new Button();
            btnNext = new Button();
            btnCancel = new Button();
            SuspendLayout();

            lblTitel.Location = new Point(12, 9);
            lblTitel.Size = new Size(500, 20);
            lblTitel.Font = new Font(Font, FontStyle.Bold);
            lblAnweisung.Location = new Point(12, 32);
            lblAnweisung.Size = new Size(500, 40);
            panelInhalt.Location = new Point(0, 75);
            panelInhalt.Size = new Size(530, 330);

            btnPrevious.Location = new Point(205, 415);
            btnPrevious.Size = new Size(100, 25);
            btnPrevious.Text = Resource.AssistentZurueck;
            btnPrevious.Click += btnPrevious_Click;
            btnNext.Location = new Point(310, 415);
            btnNext.Size = new Size(100, 25);
            btnNext.Text = Resource.AssistentWeiter;
            btnNext.Click += btnNext_Click;
            btnCancel.Location = new Point(420, 415);
            btnCancel.Size = new Size(100, 25);
            btnCancel.Text = Resource.AssistentAbbrechen;
            btnCancel.DialogResult = DialogResult.Cancel;

            AcceptButton = btnNext;
            CancelButton = btnCancel;
            ClientSize = new Size(530, 450);
            Controls.Add(lblTitel);
            Controls.Add(lblAnweisung);
            Controls.Add(panelInhalt);
            Controls.Add(btnPrevious);
            Controls.Add(btnNext);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Resource.ModellregenAssistent;
            ResumeLayout(false);
        }
    }
}
