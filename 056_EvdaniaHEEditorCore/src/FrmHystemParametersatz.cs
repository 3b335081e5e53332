// Missing from the first commit: the object dialog of a HYSTEM parameter set (the editor manager opens it
// for HystemParametersatzDO and for a rain gauge assignment's set), written from its callers in the form
// of the other object dialogs: name and comment, start and end of the simulation, the time step.
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class FrmHystemParametersatz : ObjectHystemParameter
    {
        private UCNameKommentar ucNameKommentar1;
        private EvdaniaUserControl ucSimulationAnfang;
        private EvdaniaUserControl ucSimulationEnde;
        private EvdaniaUserControl ucZeitschrittlaenge;

        public FrmHystemParametersatz()
        {
            InitializeComponent();
        }

        private static EvdaniaUserControl DataControl(string dataMember, int tabIndex)
        {
            return new EvdaniaUserControl
            {
                DataMember = dataMember,
                DisplayNameLabel = dataMember,
                Name = "uc" + dataMember,
                Location = new System.Drawing.Point(12, 112 + 30 * tabIndex),
                Size = new System.Drawing.Size(520, 26),
                ControlPosition = 150,
                TabIndex = tabIndex
            };
        }

        private void InitializeComponent()
        {
            ucNameKommentar1 = new UCNameKommentar { Name = "ucNameKommentar1", Location = new System.Drawing.Point(12, 28), Size = new System.Drawing.Size(544, 108), TabIndex = 0 };
            ucSimulationAnfang = DataControl("SimulationAnfang", 1);
            ucSimulationEnde = DataControl("SimulationEnde", 2);
            ucZeitschrittlaenge = DataControl("Zeitschrittlaenge", 3);
            SuspendLayout();
            Controls.Add(ucZeitschrittlaenge);
            Controls.Add(ucSimulationEnde);
            Controls.Add(ucSimulationAnfang);
            Controls.Add(ucNameKommentar1);
            ClientSize = new System.Drawing.Size(570, 310);
            Name = "FrmHystemParametersatz";
            Text = "HYSTEM-Parametersatz";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
