/*
 * Wraps a captioned group of two bound fields and lets the host hide either one, switching the
 * control between its designed height and a height 18 pixels smaller.
 */
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UCRegenwasserbehandlungAbfluss : Gui.Forms.EvdaniaControlContainer
    {
        private readonly int _origHeight;
        private readonly int _reducedHeight;

        #region Construction
        public UCRegenwasserbehandlungAbfluss()
        {
            InitializeComponent();
            _origHeight = this.Height;
            // Read after InitializeComponent so both heights come from the resource-applied size;
            // a designed height of 100 gives 82.
            _reducedHeight = this.Height - 18;
        }
        #endregion

        #region Interface

        public string Caption
        {
            set => groupBox.Text = value;
        }

        public bool DrosselLeistung
        {
            set
            {
                ucDrosselleistung.Visible = value;
                this.Height = value ? _origHeight : _reducedHeight;
            }
        }

        public bool DraenrohrHoehe
        {
            set
            {
                ucDraenrohrHoehe.Visible = value;
                // Each setter picks Height from its own flag alone, so the last setter called
                // decides the height.
                this.Height = value ? _origHeight : _reducedHeight;
            }
        }

        public void OverrideTooltipFor_Drosselleistung(string TooltipText)
        {
            ucDrosselleistung.OverrideTooltip(TooltipText);
        }
        #endregion
    }
}
