/*
 * Shows editors for the text height, width factor, text style and attachment members of
 * GipsLabelConfigurationDO, and reloads the text style list once a style dialog ends. A button
 * click subscribes to the manager's style-command-ended event and, under Acad, opens the dialog;
 * the handler then unsubscribes itself and refills the combo.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UCGipsTextProperties : EvdaniaControlContainer
    {
        /// <summary>
        /// Shared by all instances; each constructor takes the current value as its _aId, then
        /// increments it.
        /// </summary>
        public static int counter = 0;
        public Nullable<int> _aId = null;
        EditorManager.StyleCommandEndedEventHandler styleCommandEnded; 
        public UCGipsTextProperties()
        {
            if (!_aId.HasValue)
            {
                _aId = counter++;
            }

            InitializeComponent();
            // Kept in a field so the same delegate can be removed after it fires.
            styleCommandEnded = new EditorManager.StyleCommandEndedEventHandler(Manager_styleCommandEnded);
        }

        public void ShowAusrichtung(bool show)
        {
            if (!show)
            {
                ucTPAttachment.Visible = false;
                Controls.Remove(ucTPAttachment);
            }
        }

        public void InitTextStyles()
        {
            if (GipsLabelConfigurationDO.listTextStyle != null)
                ucTPTextStyle.SetListCombo(GipsLabelConfigurationDO.listTextStyle, "");
        }

        private void btnTextstil_Click(object sender, EventArgs e)
        {
            EditorManager.Manager.styleCommandEnded += styleCommandEnded;
            if(EditorManager.Manager.IsAcad)
            {
                ((object)EditorManager.Manager.NetzansichtOwner as IGipsManager).OpenTextstilDialog(ParentForm);
            }
        }

        private void Manager_styleCommandEnded(object sender, EventArgs e)
        {
            // Unsubscribing makes the handler fire once per click.
            EditorManager.Manager.styleCommandEnded -= styleCommandEnded;
            InitTextStyles();
        }
    }
}
