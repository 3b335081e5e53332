/*
 * Edits a RegenwasserbehandlungDO record held in the base dialog's binding source, and reshapes
 * the General tab to fit that record's Typ. The constructor stores the designer heights of the
 * page, the tab control and the form, and Init stores the designer tops of the two volume fields.
 * TypChanged then shows, hides, relabels, rebinds, re-tooltips and moves the sub-panels, and for
 * every known type (and for no record) it ends in AdaptHeight, which grows or shrinks the tab
 * control and the form by the same pixel difference. TypChanged runs from Init, on a change of the
 * Typ property and on each move to another record, and OnLoad measures once more when the controls
 * can report themselves as visible. The button links a pipe to the Haltung reference, either
 * through an assignment action or through a dialog.
 */
using C1.Win.TrueDBGrid;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Klasse für Dialog zum Anzeigen einer <see cref="RegenwasserbehandlungDO"/>-Entität
    /// </summary>
    public partial class FrmRegenwasserbehandlung : ObjectRegenwasserBehandlungDO
    {
        /// <summary>
        /// Position des ersten Volumens.
        /// Wird beim Wechsel des RWB-Typen gespeichert, um alle Abmessungen wiederherzustellen
        /// </summary>
        private int m_iPosErstesVolumen;

        /// <summary>
        /// Position des zweiten Volumens.
        /// Wird beim Wechsel des RWB-Typen gespeichert, um alle Abmessungen wiederherzustellen
        /// </summary>
        private int m_iPosZweitesVolumen;

        /// <summary>
        /// Originalhöhe der Tabpage <see cref="tabPageGeneral"/>
        /// </summary>
        private readonly int m_tabPageGeneralOriginalHeight;

        /// <summary>
        /// Originalhöhe des <see cref="TabControl"/>
        /// </summary>
        private readonly int m_tabControl1OriginalHeight;

        /// <summary>
        /// Originalhöhe des Dialogs
        /// </summary>
        private readonly int m_originalHeight;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="FrmRegenwasserbehandlung"/>-Klasse.
        /// </summary>
        public FrmRegenwasserbehandlung()
        {
            // Must run first because it creates every control field used below; the heights read
            // afterwards are those of the designer layout with its resources already applied.
            InitializeComponent();

            // The two UCVersickerung panels start on different data sets. TypChanged later binds
            // ucVersickerung2 to Data1 for Rigole and MuldeRigole and back to Data2 for
            // MuldenRigolenSystem, and it sets ucVersickerung1 to Data1 again only in the Mulde
            // case.
            ucVersickerung1.DataMembers = UCVersickerung.EDataMembers.Data1;
            ucVersickerung2.DataMembers = UCVersickerung.EDataMembers.Data2;
            ucVersickerung2.Drainage = false;

            // These three heights are the fixed baseline for AdaptHeight, which adds one
            // difference to each of them. They are read once, before any panel is hidden or moved,
            // so repeated resizes never add up.
            m_tabPageGeneralOriginalHeight = tabPageGeneral.Height;
            m_tabControl1OriginalHeight = tabControl1.Height;
            m_originalHeight = Height;
        }

        protected override void Init()
        {
            base.Init();

            // Stored before TypChanged runs, because the Rigole and Versickerung cases move these
            // two fields. MuldenRigolenSystem puts them back on these saved tops, and Versickerung
            // puts them back swapped.
            m_iPosErstesVolumen = ucVolumenOben.Top;
            m_iPosZweitesVolumen = ucVolumenUnten.Top;

            // The Drossel and Entleerung panels share the Abfluss panel's slot. TypChanged keeps
            // at most one of the three visible: Einleitbegrenzung and a missing record show
            // Drossel, Regenwassernutzung shows Entleerung, Mulde shows none of them, and the
            // other types keep Abfluss.
            ucRegenwasserbehandlungDrosselEb2.Left = ucRegenwasserbehandlungAbfluss1.Left;
            ucRegenwasserbehandlungDrosselEb2.Top = ucRegenwasserbehandlungAbfluss1.Top;

            ucRwbEntleerung.Left = ucRegenwasserbehandlungAbfluss1.Left;
            ucRwbEntleerung.Top = ucRegenwasserbehandlungAbfluss1.Top;

            // The cast yields null when there is no current record. The area list and the group
            // panel get their record and binding source here, and OnDataSourcePositionChanged
            // keeps them in step afterwards.
            ucListeAngeschlFlaechen1.Init(currentEntity as RegenwasserbehandlungDO, ExtranSystem, bindingSource1, true);

            // The type is evaluated here so the first record already gets its type-specific
            // fields and tooltips. Its dialog height follows in OnLoad, when the controls count as
            // visible.
            TypChanged();

            ucZugeordneteGruppen1.Init(bindingSource1);

            // The area sizes are only recalculated when a current record exists.
            if (currentEntity != null)
            {
                (currentEntity as RegenwasserbehandlungDO).CalclFlaechenGroessen();
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Init runs before the window is shown, when no control is visible yet: the height is
            // measured again now that the shown ones are.
            AdaptHeight();
            base.OnLoad(e);
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);

            // Called after the base pass, so whatever the drain panel sets for its own controls is
            // applied last. The same call follows an EntleerungTyp change and each change of
            // record.
            ucRwbEntleerung.EnableControls();
        }

        protected override void OnEntityPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only two property names trigger extra work. Typ rebuilds the whole General tab,
            // while EntleerungTyp only refreshes the drain panel. Any other property is left to
            // the base handler.
            if (e.PropertyName == "Typ")
            {
                TypChanged();
            }
            else if (e.PropertyName == "EntleerungTyp")
            {
                ucRwbEntleerung.EnableControls();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // The new record may have another Typ, so the layout is rebuilt before the area list,
            // the group panel and the drain panel are pointed at it.
            TypChanged();

            ucListeAngeschlFlaechen1.EntityChanged(currentEntity as RegenwasserbehandlungDO);

            ucZugeordneteGruppen1.DataSourcePositionChanged();

            ucRwbEntleerung.EnableControls();
        }

        /// <summary>
        /// Starts from a common state (Drossel and Entleerung hidden, Abfluss shown), and each case
        /// then changes only what differs. Controls that a case does not touch keep whatever state
        /// the previous type left them in. A Typ value not listed in the switch keeps this reset
        /// state and skips AdaptHeight.
        /// </summary>
        private void TypChanged()
        {
            ucRegenwasserbehandlungDrosselEb2.Visible = false;
            ucRegenwasserbehandlungAbfluss1.Visible = true;
            ucRwbEntleerung.Visible = false;

            RegenwasserbehandlungDO rwb = currentEntity as RegenwasserbehandlungDO;

            // With no current record, the same panels are shown and hidden as in the
            // Einleitbegrenzung case. The early return is needed because rwb is dereferenced in
            // the switch.
            if (rwb == null)
            {
                //Modul Drossel einblenden
                ucRegenwasserbehandlungDrosselEb2.Visible = true;
                //Ausblenden:
                ucUeberlauf1.Visible = ucRegenwasserbehandlungAbfluss1.Visible = false;
                ucVersickerung1.Visible = ucVersickerung2.Visible = false;
                ucVolumenOben.Visible = ucVolumenUnten.Visible = false;

                ucHaltung.DisplayName = Properties.Resources.RWBHaltungDrossel;

                AdaptHeight();
                return;
            }

            switch (rwb.Typ)
            {
                // Regenwassernutzung shows only the upper volume and the Entleerung panel.
                // ucVolumenUnten is bound to Volumen1 while it stays hidden. In this form,
                // ucVolumenOben is only ever bound to Volumen1.
                case ERegenwasserbehandlungTyp.Regenwassernutzung:
                    ucVolumenOben.DisplayName = Properties.Resources.VolumenRegenwassernutzung;
                    ucVolumenUnten.DataMember = "Volumen1";

                    ucHaltung.DisplayName = Properties.Resources.RWBHaltungUeberlauf;

                    //Uberlauf: Default
                    ucRegenwasserbehandlungAbfluss1.DrosselLeistung = false;
                    //Ausblenden:
                    ucRegenwasserbehandlungAbfluss1.Visible = false;
                    ucUeberlauf1.Visible = false;
                    ucUeberlauf1.MuldeRigole = false;
                    ucVersickerung1.Drainage = true;
                    ucVersickerung1.Visible = false;
                    ucVersickerung2.Visible = false;
                    ucVolumenOben.Visible = true;
                    ucVolumenUnten.Visible = false;

                    //Modul Entleerung einblenden
                    ucRwbEntleerung.Visible = true;

                    AdaptHeight();
                    break;
                // Mulde shows a single volume, the upper field bound to Volumen1, and a single
                // UCVersickerung panel with Drainage on and the HydrLeitfaehigkeit field visible.
                case ERegenwasserbehandlungTyp.Mulde:
                    ucVolumenOben.DisplayName = Properties.Resources.VolumenMulde;
                    ucVersickerung1.Caption = Properties.Resources.Versickerung;
                    ucVersickerung1.DisplayNameFlaeche = Properties.Resources.FlaecheVersickerung;
                    // The regex deletes every space followed by digits, so "Leitfaehigkeit 1"
                    // becomes "Leitfaehigkeit". The designer value "HydrLeitfaehigkeit1" has no
                    // space and stays unchanged. An empty or null label is skipped.
                    if (!string.IsNullOrEmpty(ucVersickerung1.DisplayNameHydrLeitfaehigkeit))
                    {
                        ucVersickerung1.DisplayNameHydrLeitfaehigkeit = Regex.Replace(ucVersickerung1.DisplayNameHydrLeitfaehigkeit, " [0-9]+", "");
                    }
                    ucVolumenOben.DataMember = "Volumen1";
                    ucVersickerung1.DataMembers = UCVersickerung.EDataMembers.Data1;

                    ucHaltung.DisplayName = Properties.Resources.RWBHaltungUeberlaufDrain;

                    //Uberlauf: Default
                    ucRegenwasserbehandlungAbfluss1.DrosselLeistung = false;
                    //Ausblenden:
                    ucRegenwasserbehandlungAbfluss1.Visible = false;
                    ucUeberlauf1.Visible = false;
                    ucUeberlauf1.MuldeRigole = false;
                    ucVersickerung1.Drainage = true;
                    ucVersickerung1.Visible = true;
                    ucVersickerung1.HydrLeitfaehigkeitVisible = true;
                    ucVersickerung2.Visible = false;
                    ucVolumenOben.Visible = true;
                    ucVolumenUnten.Visible = false;

                    // Placed 20 px below ucHaltung, not below ucUeberlauf1 as in the other types,
                    // because the Abfluss and Überlauf panels are both hidden for Mulde.
                    ucVersickerung1.Top = ucHaltung.Bottom + 20;

                    // Tooltips überschreiben
                    ucVolumenOben.OverrideTooltip(Properties.Resources.TooltipRegenwasserbehandlungMulde_Volumen);
                    ucVersickerung1.OverrideTooltipFor_Flaeche1(Properties.Resources.TooltipRegenwasserbehandlungMulde_FlaecheVersickerung);
                    ucVersickerung1.OverrideTooltipFor_HydrLeitfaehigkeit(Properties.Resources.TooltipRegenwasserbehandlungMulde_HydrLeitfaehigkeit);
                    ucVersickerung1.OverrideTooltipFor_AnteilDrainage(Properties.Resources.TooltipRegenwasserbehandlungMulde_AnteilDrainage);

                    AdaptHeight();
                    break;
                // Rigole and MuldeRigole share one layout. They differ only in three things, all
                // chosen from rwb.Typ at the end of the case: whether the HydrLeitfaehigkeit field
                // shows, the ucVersickerung2 caption, and the lower volume's label.
                case ERegenwasserbehandlungTyp.MuldeRigole:
                case ERegenwasserbehandlungTyp.Rigole:
                    ucVolumenUnten.DisplayName = Properties.Resources.NettoVolumenRigole;
                    ucRegenwasserbehandlungAbfluss1.Caption = Properties.Resources.DrosselAbfluss;
                    ucVersickerung2.DisplayNameFlaeche = Properties.Resources.Flaeche;
                    if (!string.IsNullOrEmpty(ucVersickerung2.DisplayNameHydrLeitfaehigkeit))
                    {
                        ucVersickerung2.DisplayNameHydrLeitfaehigkeit = Regex.Replace(ucVersickerung2.DisplayNameHydrLeitfaehigkeit, " [0-9]+", "");
                    }
                    ucVolumenUnten.DataMember = "Volumen1";

                    ucHaltung.DisplayName = Properties.Resources.RWBHaltungUeberlaufDrossel;

                    // Only ucVersickerung2 is visible in this case, yet it is bound to Data1, the
                    // data set ucVersickerung1 uses for Mulde. MuldenRigolenSystem binds it back
                    // to Data2.
                    ucVersickerung2.DataMembers = UCVersickerung.EDataMembers.Data1;

                    //Ausblenden:
                    ucVolumenOben.Visible = false;
                    ucVolumenUnten.Visible = true;
                    ucRegenwasserbehandlungAbfluss1.DrosselLeistung = true;
                    ucRegenwasserbehandlungAbfluss1.DraenrohrHoehe = true;
                    ucUeberlauf1.Visible = true;
                    ucUeberlauf1.MuldeRigole = false;
                    ucVersickerung1.Visible = false;
                    ucVersickerung2.Visible = true;
                    ucVersickerung2.Drainage = false;

                    // Each top is computed from the current Bottom of the control above, so
                    // ucUeberlauf1 and ucFlaeche must already be in place. The lower volume moves
                    // to 10 px under ucFlaeche because the upper volume is hidden.
                    // MuldenRigolenSystem and Versickerung later restore the saved tops.
                    ucVersickerung2.Top = ucUeberlauf1.Bottom + 20;
                    ucVolumenUnten.Top = ucFlaeche.Bottom + 10;

                    // Tooltips überschreiben
                    ucVolumenUnten.OverrideTooltip(Properties.Resources.TooltipRegenwasserbehandlungRigole_NettovolumenRigole);
                    ucRegenwasserbehandlungAbfluss1.OverrideTooltipFor_Drosselleistung(Properties.Resources.TooltipRegenwasserbehandlungRigole_Drosselleistung);
                    ucUeberlauf1.OverrideTooltipFor_UeberlaufInsKanalnetz(
                           Properties.Resources.TooltipRegenwasserbehandlungRigole_CheckboxInsKanalnetz_Checked + "\n" +
                           Properties.Resources.TooltipRegenwasserbehandlungRigole_CheckboxInsKanalnetz_Unchecked);

                    ucVersickerung2.OverrideTooltipFor_Flaeche1(Properties.Resources.TooltipRegenwasserbehandlungRigole_Flaeche);
                    ucVersickerung2.OverrideTooltipFor_HydrLeitfaehigkeit(Properties.Resources.TooltipRegenwasserbehandlungRigole_HydrLeitfaehigkeit);

                    ucVersickerung2.HydrLeitfaehigkeitVisible = rwb.Typ == ERegenwasserbehandlungTyp.MuldeRigole;
                    ucVersickerung2.Caption = (rwb.Typ == ERegenwasserbehandlungTyp.MuldeRigole ? Properties.Resources.VersickerungUntergrund : Properties.Resources.EntleerungSpeicher);
                    ucVolumenUnten.DisplayNameLabel = rwb.Typ == ERegenwasserbehandlungTyp.MuldeRigole ? Properties.Resources.NettoVolumenRigole : Properties.Resources.Nettovolumen;

                    AdaptHeight();
                    break;
                // MuldenRigolenSystem is the only type with both volumes and both UCVersickerung
                // panels visible. The upper volume is bound to Volumen1, the lower to Volumen2,
                // and ucVersickerung2 goes back to Data2.
                case ERegenwasserbehandlungTyp.MuldenRigolenSystem:
                    ucVolumenOben.DisplayName = Properties.Resources.VolumenMulde;
                    ucVolumenUnten.DisplayName = Properties.Resources.NettoVolumenRigole;
                    ucRegenwasserbehandlungAbfluss1.Caption = Properties.Resources.DrosselAbfluss;
                    ucVersickerung1.Caption = Properties.Resources.VersickerungMuldeRigole;
                    ucVersickerung1.DisplayNameFlaeche = Properties.Resources.FlaecheMulde;
                    ucVersickerung2.DisplayNameFlaeche = Properties.Resources.FlaecheRigole;
                    ucVersickerung2.HydrLeitfaehigkeitVisible = true;
                    ucVolumenUnten.DataMember = "Volumen2";
                    ucVersickerung2.DataMembers = UCVersickerung.EDataMembers.Data2;

                    ucHaltung.DisplayName = Properties.Resources.RWBHaltungUeberlaufDrossel;

                    //Ausblenden:
                    ucRegenwasserbehandlungAbfluss1.DrosselLeistung = true;
                    ucRegenwasserbehandlungAbfluss1.DraenrohrHoehe = true;
                    ucVersickerung1.Drainage = false;
                    ucUeberlauf1.Visible = true;
                    ucUeberlauf1.MuldeRigole = true;
                    ucVersickerung1.Visible = true;
                    ucVersickerung2.Visible = true;
                    ucVersickerung1.HydrLeitfaehigkeitVisible = true;
                    ucVersickerung2.HydrLeitfaehigkeitVisible = true;
                    ucVolumenOben.Visible = true;
                    ucVolumenUnten.Visible = true;

                    // The stack is built from the top down. ucVersickerung1 goes 20 px under
                    // ucUeberlauf1, then ucVersickerung2 goes 20 px under the new bottom of
                    // ucVersickerung1, so these two lines must stay in this order. The volumes
                    // return to the tops saved in Init.
                    ucVersickerung1.Top = ucUeberlauf1.Bottom + 20;
                    ucVersickerung2.Top = ucVersickerung1.Bottom + 20;
                    ucVolumenOben.Top = m_iPosErstesVolumen;
                    ucVolumenUnten.Top = m_iPosZweitesVolumen;

                    // Tooltips überschreiben
                    ucVolumenOben.OverrideTooltip(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_VolumenDerMulde);
                    ucVolumenUnten.OverrideTooltip(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_NettoVolumenMulde);
                    ucRegenwasserbehandlungAbfluss1.OverrideTooltipFor_Drosselleistung(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_Drosselleistung);
                    ucUeberlauf1.OverrideTooltipFor_UeberlaufInsKanalnetz(
                        Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxRigoleInsKanalnetz_Checked + "\n" +
                        Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxRigoleInsKanalnetz_Unchecked);
                    ucUeberlauf1.OverrideTooltipFor_MuldeInRigole(
                        Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxMuldeInRigole_Checked + "\n" +
                        Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_CheckboxMuldeInRigole_Unchecked);
                    ucVersickerung1.OverrideTooltipFor_Flaeche1(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_FlaecheMulde);
                    ucVersickerung1.OverrideTooltipFor_HydrLeitfaehigkeit(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_HydrLeitfaehigkeit_SickerstreckeMulde);
                    ucVersickerung2.OverrideTooltipFor_Flaeche1(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_Flaeche);
                    ucVersickerung2.OverrideTooltipFor_HydrLeitfaehigkeit(Properties.Resources.TooltipRegenwasserbehandlungMuldenRigolenSystem_HydrLeitfaehigkeit_Rigole);

                    AdaptHeight();
                    break;
                // Versickerung shows both volumes, with the lower field bound to Volumen2, plus
                // one UCVersickerung panel. It turns DraenrohrHoehe off on the Abfluss panel while
                // DrosselLeistung stays on.
                case ERegenwasserbehandlungTyp.Versickerung:
                    ucVolumenOben.DisplayName = Properties.Resources.VolumenVersickerung;
                    ucVolumenUnten.DisplayName = Properties.Resources.VolumenDrosselabfluss;
                    ucRegenwasserbehandlungAbfluss1.Caption = Properties.Resources.DrosselAbfluss;
                    ucVersickerung1.Caption = Properties.Resources.VersickerungUntergrund;
                    ucVersickerung1.DisplayNameFlaeche = Properties.Resources.Flaeche;

                    ucVolumenUnten.DataMember = "Volumen2";

                    //Ausblenden:
                    ucRegenwasserbehandlungAbfluss1.DrosselLeistung = true;
                    ucRegenwasserbehandlungAbfluss1.DraenrohrHoehe = false;

                    ucHaltung.DisplayName = Properties.Resources.RWBHaltungUeberlaufDrossel;
                    ucVersickerung1.Drainage = false;
                    ucVersickerung1.Visible = true;
                    ucVersickerung1.HydrLeitfaehigkeitVisible = true;
                    ucUeberlauf1.Visible = true;
                    ucUeberlauf1.MuldeRigole = false;
                    ucVersickerung2.Visible = false;
                    ucVolumenOben.Visible = true;
                    ucVolumenUnten.Visible = true;

                    // The saved tops are swapped here: ucVolumenUnten takes the first position and
                    // ucVolumenOben the second, so the Volumen2 field appears above the Volumen1
                    // field. MuldenRigolenSystem restores the unswapped order, and Rigole instead
                    // moves the lower field under ucFlaeche.
                    ucVolumenUnten.Top = m_iPosErstesVolumen;
                    ucVolumenOben.Top = m_iPosZweitesVolumen;
                    ucVersickerung1.Top = ucUeberlauf1.Bottom + 20;

                    // Tooltips überschreiben
                    ucVolumenOben.OverrideTooltip(Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_VolumenVersickerung);
                    ucVolumenUnten.OverrideTooltip(Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_VolumenDrosselabfluss);
                    ucRegenwasserbehandlungAbfluss1.OverrideTooltipFor_Drosselleistung(Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_Drosselleistung);
                    ucUeberlauf1.OverrideTooltipFor_UeberlaufInsKanalnetz(
                            Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_CheckboxInsKanalnetz_Checked + "\n" +
                            Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_CheckboxInsKanalnetz_Unchecked);

                    ucVersickerung1.OverrideTooltipFor_Flaeche1(Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_Flaeche);
                    ucVersickerung1.OverrideTooltipFor_HydrLeitfaehigkeit(Properties.Resources.TooltipRegenwasserbehandlungVersickerungsbecken_HydrLeitfaehigkeit);

                    AdaptHeight();
                    break;
                // Same visibility as the missing-record branch: the Drossel panel replaces
                // Abfluss, and every volume, Überlauf and UCVersickerung panel is hidden.
                case ERegenwasserbehandlungTyp.Einleitbegrenzung:
                    //Drossel: Default -> Module einblenden
                    ucRegenwasserbehandlungDrosselEb2.Visible = true;
                    //Ausblenden:
                    ucUeberlauf1.Visible = false;
                    ucRegenwasserbehandlungAbfluss1.Visible = false;
                    ucVersickerung1.Visible = false;
                    ucVersickerung2.Visible = false;
                    ucVolumenOben.Visible = false;
                    ucVolumenUnten.Visible = false;

                    ucHaltung.DisplayName = Properties.Resources.RWBHaltungDrossel;

                    AdaptHeight();
                    break;
            }
        }

        /// <summary>
        /// Sizes the tab control and the form so that the lowest visible UserControl ends 20 px
        /// above the bottom of its page. Only UserControl children count, so btnTakeKante and
        /// label2 never extend the height.
        /// </summary>
        private void AdaptHeight()
        {
            int maxControlBottom = 0;
            // Every tab page is scanned, not only the General tab, so any visible UserControl on
            // the Location and Areas pages can also set the height.
            foreach (Control tabPage in tabControl1.TabPages.Cast<Control>())
            {
                foreach (var uc in tabPage.Controls)
                {
                    // Visible reads false while the control or one of its parents is hidden. This
                    // is why OnLoad measures again once the form is shown.
                    if (uc is not UserControl uc2 || ((Control)uc2).Visible == false)
                    {
                        continue;
                    }
                    maxControlBottom = Math.Max(maxControlBottom, ((Control)uc2).Bottom);
                }
            }
            maxControlBottom += 20; // 20 Pixel Abstand nach unten

            // Anpassung an TabPageHeight
            int diff = maxControlBottom - m_tabPageGeneralOriginalHeight;
            // Worked example: if the lowest visible panel ends at 430 and the page was designed
            // 400 high, maxControlBottom is 450 and diff is 50, so the tab control and the form
            // both grow by 50. A higher lowest point gives a negative diff and both shrink. With
            // no visible UserControl, maxControlBottom is just 20.
            tabControl1.Height = m_tabControl1OriginalHeight + diff;

            // Anpassung an Gesamthöhe
            Height = m_originalHeight + diff;
        }

        /// <summary>
        /// Opens the help topic for defining this record type. It reads no state from the form.
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RegenwasserbehandlungDefinieren);
        }

        /// <summary>
        /// Button-Klick-Handler: Übernahme der Haltungsreferenz.
        /// Mit vorhandenen CustomActions wird eine Zuweisung einer Haltung gestartet, andernfalls wird die Haltung über einen Dialog gesetzt.
        /// </summary>
        private async void btnTakeKante_Click(object sender, EventArgs e)
        {
            // The handler is async void, so nothing awaits it. Any exception, including one from
            // the awaited dialog, is caught below and logged instead of escaping the handler.
            try
            {
                if (currentEntity == null)
                {
                    return;
                }

                // With CustomActions set, nothing is assigned yet: StartAssignment receives a
                // callback. rwb is captured first, so the callback writes to the record that was
                // current at the click, even if the position changes before it runs.
                if (CustomActions != null)
                {
                    RegenwasserbehandlungDO rwb = (RegenwasserbehandlungDO)currentEntity;
                    CustomActions.StartAssignment<RohrDO>(delegate (RohrDO rohr)
                    {
                        rwb.HaltungRef = rohr;
                    });
                }
                else
                {
                    // Without CustomActions, a dialog sets the reference through the property name
                    // "Haltung", the same member that ucHaltung is bound to.
                    await HelperClassDialog.SetHaltungRef(currentEntity, "Haltung", ParentForm);
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }
    }
}
