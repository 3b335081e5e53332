// Added with the build: the start of HE-Simulation.exe (the part has none) and its command line, as
// 086's RechenlaufParametersatzDO.SimulationStarten, 056's StarterHeSimulation, 064's Bemessung and
// 103's editor call it: -modeldb "<db>" -ext|-hys|-zeb "<set>", -interaktiv, -close, -titel "<text>".
using System;
using System.IO;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;

namespace Evdania.Front
{
    internal static class Program
    {
        private static readonly string[] Schalter = { "modeldb", "ext", "hys", "zeb", "titel", "interaktiv", "close" };

        [STAThread]
        private static int Main(string[] args)
        {
            HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;
            Logger.Logger.AddFile("HE-Simulation.log");
            HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, string.Empty, true);
            Application.EnableVisualStyles();

            SimParameter simPar = Argumente(args, out string meldung);
            if (simPar == null)
            {
                Logger.Log.Message(meldung);
                MessageBox.Show(meldung, "HE-Simulation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }

            Application.Run(new FrmFront(simPar));
            return 0;
        }

        /// <summary>
        /// The run the command line asks for, or null with the message for a missing or unknown
        /// argument. HYSTEM and EXTRAN sets together make a Rechenlauf (a combined EXTRAN set runs
        /// alone, as the start dialog runs it); without a set the start dialog opens (interactive).
        /// </summary>
        internal static SimParameter Argumente(string[] args, out string meldung)
        {
            meldung = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("-") && Array.IndexOf(Schalter, arg.Substring(1)) < 0)
                {
                    meldung = string.Format(Properties.Resources.ParameterUnbekannt, arg) + Environment.NewLine + Properties.Resources.Aufruf;
                    return null;
                }
            }

            var parser = new ArgParser(args, ArgParser.ArgumentMode.Front);
            for (int i = 0; i < 5; i++)
            {
                if (parser.Exists(Schalter[i]) && string.IsNullOrEmpty(parser[Schalter[i]].Value))
                {
                    meldung = string.Format(Properties.Resources.ParameterOhneWert, Schalter[i]) + Environment.NewLine + Properties.Resources.Aufruf;
                    return null;
                }
            }

            var simPar = new SimParameter
            {
                SimulationStartTyp = SimStartTyp.ModellDb,
                Modelldatenbank = parser["modeldb"].Value,
                ExtranParameter = parser["ext"].Value,
                HystemParameter = parser["hys"].Value,
                ZebevParameter = parser["zeb"].Value,
                Titel = parser["titel"].Value,
                Interaktiv = parser.Exists("interaktiv"),
                Close = parser.Exists("close"),
            };
            simPar.Rechenlauf = simPar.ExtranParameter.Length > 0 && simPar.HystemParameter.Length > 0;
            simPar.RunExt = simPar.ExtranParameter.Length > 0 && !simPar.Rechenlauf;
            simPar.RunHys = simPar.HystemParameter.Length > 0 && !simPar.Rechenlauf;
            simPar.RunZeb = simPar.ZebevParameter.Length > 0;

            bool mitParametersatz = simPar.Rechenlauf || simPar.RunExt || simPar.RunHys || simPar.RunZeb;
            if (mitParametersatz && simPar.Modelldatenbank.Length == 0)
            {
                meldung = Properties.Resources.ModelldatenbankFehlt + Environment.NewLine + Properties.Resources.Aufruf;
                return null;
            }

            // FrmFront also takes the model under the .idbm extension.
            if (simPar.Modelldatenbank.Length > 0 && !File.Exists(simPar.Modelldatenbank)
                && !File.Exists(Path.ChangeExtension(simPar.Modelldatenbank, ".idbm")))
            {
                meldung = string.Format(Properties.Resources.DateiExistsNot, simPar.Modelldatenbank);
                return null;
            }

            // A Rechenlauf whose EXTRAN set is a combined run starts as the start dialog starts it
            // (FrmSimulationsStart.cmdOk_Click with IsLaufParallel): EXTRAN alone, with its HYSTEM set.
            if (simPar.Rechenlauf)
            {
                DirectDatabase db = new DirectDatabase();
                db.Open(File.Exists(simPar.Modelldatenbank) ? simPar.Modelldatenbank : Path.ChangeExtension(simPar.Modelldatenbank, ".idbm"));
                ExtranSystem esys = new ExtranSystem();
                esys.FillFromModelDatabase<ExtranParametersatzDO>(db);
                ExtranParametersatzDO extpar = esys.GetByName<ExtranParametersatzDO>(simPar.ExtranParameter);
                db.Close();
                if (extpar != null && extpar.KombinierterRechenlauf)
                {
                    simPar.RunExt = simPar.ExtranParallel = true;
                    simPar.Rechenlauf = simPar.RunHys = false;
                }
            }

            if (!mitParametersatz)
            {
                simPar.Interaktiv = true;
            }
            return simPar;
        }
    }
}
