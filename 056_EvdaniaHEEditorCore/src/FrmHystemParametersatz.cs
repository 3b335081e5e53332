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
                Dock = DockStyle.Top,
                TabIndex = tabIndex
            };
        }

        private void InitializeComponent()
        {
            ucNameKommentar1 = new UCNameKommentar { Name = "ucNameKommentar1", Dock = DockStyle.Top, TabIndex = 0 };
            ucSimulationAnfang = DataControl("SimulationAnfang", 1);
            ucSimulationEnde = DataControl("SimulationEnde", 2);
            ucZeitschrittlaenge = DataControl("Zeitschrittlaenge", 3);
            SuspendLayout();
            Controls.Add(ucZeitschrittlaenge);
            Controls.Add(ucSimulationEnde);
            Controls.Add(ucSimulationAnfang);
            Controls.Add(ucNameKommentar1);
            Name = "FrmHystemParametersatz";
            Text = "HYSTEM-Parametersatz";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
