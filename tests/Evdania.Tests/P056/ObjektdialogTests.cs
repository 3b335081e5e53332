using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// An object dialog of the editor (the target areas, FrmDetailgebiet on 049's FrmObjektdialog) opened on one
    /// object of a model with two: it shows that object and its values, and its navigator leads to the other.
    /// </summary>
    /// <remarks>Windows Forms runs alone (the forms collection of P090).</remarks>
    [Collection("P090")]
    public class ObjektdialogTests
    {
        private static T Steuerelement<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        [Fact]
        public void Objektdialog_zeigt_das_Objekt_und_blaettert_zum_anderen()
        {
            var system = new ExtranSystem();
            DetailgebietDO d1 = system.CreateEntity<DetailgebietDO>();
            d1.Name = "D1";
            d1.GewuenschteZellgroesse = 20;
            DetailgebietDO d2 = system.CreateEntity<DetailgebietDO>();
            d2.Name = "D2";
            d2.GewuenschteZellgroesse = 35;

            using (var dialog = new FrmDetailgebiet())
            {
                ((IFrmObjektDialog)dialog).InitDialogWithObject(d2, system, null);
                dialog.Show();
                Application.DoEvents();
                Assert.Same(d2, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                Control zelle = Steuerelement<EvdaniaUserControl>(dialog, "ucZellgroesse");
                Assert.Contains("35", Steuerelement<Control>(zelle, "txt").Text);

                Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").MoveFirstItem.PerformClick();
                Assert.Same(d1, ((IFrmObjektDialog)dialog).GetCurrentEntity());
                Assert.Contains("20", Steuerelement<Control>(zelle, "txt").Text);
                dialog.Close();
            }
        }

        /// <summary>The outlet dialog's type list offers each outlet type once.</summary>
        [Fact]
        public void Auslassdialog_bietet_jeden_Auslasstyp_einmal()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();

            using (var dialog = new FrmAuslass())
            {
                ((IFrmObjektDialog)dialog).InitDialogWithObject(system.GetByName<AuslassDO>("A1"), system, null);
                dialog.Show();
                Application.DoEvents();
                var typen = Steuerelement<EvdaniaUserControl>(dialog, "ucTyp").GetListComboEnums();
                Assert.Equal(Enum.GetValues(typeof(EAuslasstyp)).Cast<int>().Distinct().Count(), typen.Count);
                dialog.Close();
            }
        }

        /// <summary>Opened with no point discharger, the dialog's group list shows the groups of one made and selected then.</summary>
        [Fact]
        public void Einzeleinleiterdialog_ohne_Objekt_zeigt_die_Gruppen_des_gewaehlten()
        {
            var system = new ExtranSystem();
            GruppeDO gruppe = system.CreateEntity<GruppeDO>();
            gruppe.Name = "G1";

            using (var dialog = new FrmEinzeleinleiter())
            {
                ((IFrmObjektDialog)dialog).InitDialogWithObject(null, system, null);
                dialog.Show();
                Application.DoEvents();
                var navigator = Steuerelement<BindingNavigator>(dialog, "bindingNavigator1");
                foreach (string name in new[] { "E1", "E2" })
                {
                    navigator.Items["btnNeu"].PerformClick();
                    ((IFrmObjektDialog)dialog).GetCurrentEntity().Name = name;
                }
                gruppe.AddEntity(system.GetByName<EinzeleinleiterDO>("E1"));
                navigator.MoveFirstItem.PerformClick();
                var gruppen = (System.Data.DataTable)Steuerelement<EvdaniaRefGrid>(dialog, "evdaniaRefGridGruppen").DataSource;
                Assert.Equal("G1", Assert.Single(gruppen.Rows.Cast<System.Data.DataRow>())["Gruppe"]);
                dialog.Close();
            }
        }

        /// <summary>Undo takes back the changes of the object shown since it was last accepted, and shows its values again.</summary>
        [Fact]
        public void Rueckgaengig_stellt_die_Werte_des_Objekts_wieder_her()
        {
            var system = new ExtranSystem();
            DetailgebietDO d1 = system.CreateEntity<DetailgebietDO>();
            d1.Name = "D1";
            d1.GewuenschteZellgroesse = 20;
            d1.Accept();

            using (var dialog = new FrmDetailgebiet())
            {
                ((IFrmObjektDialog)dialog).InitDialogWithObject(d1, system, null);
                dialog.Show();
                Application.DoEvents();
                d1.GewuenschteZellgroesse = 99;
                Steuerelement<Button>(dialog, "btnUndo").PerformClick();
                Assert.Equal(20, d1.GewuenschteZellgroesse);
                Assert.Contains("20", Steuerelement<Control>(Steuerelement<EvdaniaUserControl>(dialog, "ucZellgroesse"), "txt").Text);
                dialog.Close();
            }
        }
    }
}
