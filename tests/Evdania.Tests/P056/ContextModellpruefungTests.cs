using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The context menu of the model check's grid of pipe length deviations, its handler made by
    /// ContextModellpruefungFactory, on the rows of a model check of the P086 model (both pipes 50 m long).
    /// </summary>
    /// <remarks>Windows Forms runs alone (the forms collection of P090).</remarks>
    [Collection("P090")]
    public class ContextModellpruefungTests
    {
        [Fact]
        public void Gruppe_aus_der_markierten_Zeile_der_Laengenabweichungen()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.GetByName<RohrDO>("H1").Laenge = 60;
            system.GetByName<RohrDO>("H2").Laenge = 70;
            var punkte = new DataSet();
            punkte.Tables.Add("Kante");
            punkte.Tables.Add("Knoten");
            var pruefung = new ModellPruefung(system) { DsTiefpunkte = punkte, DsHochpunkte = punkte.Clone(), MitHaltungslaenge = true, AbweichungHaltungslaenge = 1 };
            pruefung.Start();

            using (var form = new Form())
            using (var grid = new C1TrueDBGrid { Dock = DockStyle.Fill })
            using (var timer = new Timer { Interval = 150 })
            {
                form.Controls.Add(grid);
                grid.DataSource = pruefung.ListeHaltungslaengeAbweichung;
                form.Show();
                Application.DoEvents();
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(pruefung.ListeHaltungslaengeAbweichung.FindIndex(z => z.Name == "H2"));

                // The group's name is typed into its dialog and taken; the message that the group was made is closed.
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        if (offen is FrmGruppeBezeichnung frm)
                        {
                            frm.Controls["txtGruppe"].Text = "Laengen";
                        }
                        offen.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                new ContextModellpruefungFactory(system, null).CreateHaltungslaenge(grid, new ContextMenuStrip()).GruppeErzeugen();
            }

            GruppeDO gruppe = system.GetByName<GruppeDO>("Laengen");
            Assert.Equal(new[] { "H2" }, gruppe.GetRohrListe().Select(r => r.Name));
            Assert.Equal(HE_Editor.Core.Properties.Resources.GruppeAusPruefung, gruppe.Kommentar);
        }
    }
}
