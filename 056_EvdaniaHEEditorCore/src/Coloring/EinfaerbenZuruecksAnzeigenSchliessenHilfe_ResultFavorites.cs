/*
 * Sets up the shared coloring button bar for the result-favorites form. The constructor shows only
 * the close and help buttons. Help opens the result-favorites coloring topic, and close closes the
 * form passed in.
 */
using Evdania.Coloring;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Coloring;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class EinfaerbenZuruecksAnzeigenSchliessenHilfe_ResultFavorites : Evdania.Coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe
    {
        private FrmResultFavorites frmColoring;

        public EinfaerbenZuruecksAnzeigenSchliessenHilfe_ResultFavorites(FrmResultFavorites frm)
            : base()
        {
            // Kept so that btnSchliessen_Click can close this form.
            this.frmColoring = frm;
            this.BtnZuruecksetzenShow = false;
            this.BtnSchliessenShow = true;
            this.BtnHilfeShow = true;
            this.BtnEinfaerbenShow = false;
            this.BtnAllesZuruecksetzenShow = false;
        }

        public override void btnHilfe_Click(object sender, System.EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.EinfaerbenErgebnisFavoriten);
        }

        public override void btnSchliessen_Click(object sender, System.EventArgs e)
        {
            this.frmColoring.Close();
        }
    }
}
