/*
 * Two button-handler classes that extend the base coloring controls and pass each click to the
 * owning FrmColoring, which then acts on whichever page is active. The first class handles import,
 * save, delete and create-group. The second handles help, close, reset, reset-all and coloring.
 * Only the help handler decides anything itself: it picks the help topic depending on whether the
 * editor runs under Acad.
 */
using Evdania.Gui.Controls;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class EinfaerbenLoeschenSpeichernImport : Evdania.Coloring.EinfaerbenLoeschenSpeichernImport
    {
        /// <summary>
        /// Set once by the constructor and used by every handler, so a null form passed in only
        /// fails when a button is clicked.
        /// </summary>
        private FrmColoring frmColoring;

        public EinfaerbenLoeschenSpeichernImport(FrmColoring frm)
        {
            this.frmColoring = frm;
        }

        protected override void btnImport_Click(object sender, EventArgs e)
        {
            frmColoring.Import();
        }

        protected override void btnSave_Click(object sender, EventArgs e)
        {
            frmColoring.Save();
        }

        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            frmColoring.Delete();
        }

        protected override void btnCreateGroup_Click(object sender, EventArgs e)
        {
            frmColoring.CreateGroup();
        }
    }

    public class EinfaerbenZuruecksAnzeigenSchliessenHilfe : Evdania.Coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe
    {
        /// <summary>
        /// Same ownership as in the class above: every handler calls into this form.
        /// </summary>
        private FrmColoring frmColoring;

        public EinfaerbenZuruecksAnzeigenSchliessenHilfe(FrmColoring frm)
        {
            this.frmColoring = frm;
        }

        public override void btnHilfe_Click(object sender, EventArgs e)
        {
            // Under Acad the combined-help topic for coloring is shown; otherwise the editor's own
            // coloring topic is shown.
            if (EditorManager.Manager.IsAcad)
            {
                 EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsEinfaerben);
            }
            else
            {
                EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.Einfaerben);

            }
        }

        public override void btnSchliessen_Click(object sender, EventArgs e)
        {
            frmColoring.Close();
        }

        public override void btnZuruecksetzen_Click(object sender, EventArgs e)
        {
            frmColoring.Zuruecksetzen();
        }

        public override void btnAllesZuruecksetzen_Click(object sender, EventArgs e)
        {
            frmColoring.AllesZuruecksetzen();
        }

        public override void btnEinfaerben_Click(object sender, EventArgs e)
        {
            frmColoring.Einfaerben();
        }
    }
}
