using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    public partial class ParametersatzDialogTests
    {
        /// <summary>Shows the tab page (and the pages around it) that holds the control, as the user clicks it.</summary>
        private static T Zeigen<T>(Form dialog, string name) where T : Control
        {
            T control = Steuerelement<T>(dialog, name);
            for (Control c = control.Parent; c != null; c = c.Parent)
            {
                if (c is TabPage seite)
                {
                    ((TabControl)seite.Parent).SelectedTab = seite;
                }
            }
            Application.DoEvents();
            return control;
        }

        private static CheckBox Kontrollkaestchen(Form dialog, string feld)
        {
            return Alle(Zeigen<EvdaniaUserControl>(dialog, feld)).OfType<EvdaniaCheckBox>().Single();
        }

        private static System.Collections.Generic.IEnumerable<Control> Alle(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Alle(k)));
        }

        /// <summary>
        /// The EXTRAN set's bound check boxes show the stored state ("Komplette Ausgabe" and "Mit Trockenwetterzufluss"
        /// ticked); a click unticks "Komplette Ausgabe", OK takes it, the editor saves it to the model database.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_Kontrollkaestchen_zeigen_und_speichern_den_Zustand()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ExtranParametersatzDO e1 = modell.CreateEntity<ExtranParametersatzDO>();
            e1.Name = "E1";
            e1.KompletteAusgabe = true;
            e1.TrockenwetterzuflussJa = true;
            string datei = Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            Assert.True(Kontrollkaestchen(dialog, "ucMitTrockenwetterzufluss").Checked);
            CheckBox komplett = Kontrollkaestchen(dialog, "ucKompletteAusgabe");
            Assert.True(komplett.Checked);
            // A click unticks it.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(komplett, new object[] { EventArgs.Empty });
            Assert.False(komplett.Checked);
            Assert.Empty(Meldungen(() => Steuerelement<Button>(dialog, "btnOK").PerformClick()));
            Assert.False(EditorManager.Manager.SaveDB());

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                Assert.False(gelesen.GetByName<ExtranParametersatzDO>("E1").KompletteAusgabe);
            }
            finally
            {
                gelesen.Close();
            }
        }

        /// <summary>
        /// A HYSTEM set chosen in the list on E1 (which had none), "next" moves to E2 without one and to E3 with one; E2's
        /// reference stays empty.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_weiter_ueber_Saetze_mit_und_ohne_Hystem_Satz()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<HystemParametersatzDO>().Name = "H1";
            foreach (var (name, hystem) in new[] { ("E1", null), ("E2", null), ("E3", "H1") })
            {
                ExtranParametersatzDO satz = modell.CreateEntity<ExtranParametersatzDO>();
                satz.Name = name;
                satz.HystemParametersatz = hystem;
            }
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            var liste = Steuerelement<ComboBox>(Zeigen<EvdaniaUserControl>(dialog, "ucHystemParametersatz"), "refcombo");
            typeof(ComboBox).GetMethod("OnDropDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(liste, new object[] { EventArgs.Empty });
            liste.SelectedIndex = liste.FindStringExact("H1");
            Verlassen(liste);
            var weiter = Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").MoveNextItem;
            Assert.Empty(Meldungen(() => weiter.PerformClick()));
            Assert.Empty(Meldungen(() => weiter.PerformClick()));

            var saetze = EditorManager.Manager.ExtranSystem.GetList<ExtranParametersatzDO>().ToDictionary(s => s.Name);
            Assert.Equal("H1", saetze["E1"].HystemParametersatz);
            Assert.True(string.IsNullOrEmpty(saetze["E2"].HystemParametersatz));
            Assert.Equal("E3", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
        }

        /// <summary>
        /// With the output lists enabled, OK on an emptied name says "Bitte einen Namen eingeben."; the message closes and
        /// the window stays open.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_Namensmeldung_bei_offenen_Ausgabelisten_schliesst()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ExtranParametersatzDO e1 = modell.CreateEntity<ExtranParametersatzDO>();
            e1.Name = "E1";
            e1.KompletteAusgabe = false;
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            Assert.True(Zeigen<EvdaniaGrid>(dialog, "gridLaufendeAusgabeVorlage").Enabled);
            Eingeben(dialog, "txtName", "");
            Assert.Equal(new[] { "Bitte einen Namen eingeben." }, Meldungen(() => Steuerelement<Button>(dialog, "btnOK").PerformClick()));
            Assert.True(dialog.Visible);
        }

        /// <summary>
        /// "Laufende Ausgabe": the list of available elements shows its columns with their captions, the name first and in
        /// sight; two elements chosen and "&gt;" put them into the output list.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_Elementliste_zeigt_Namen_und_gibt_zwei_Elemente_aus()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ExtranParametersatzDO e1 = modell.CreateEntity<ExtranParametersatzDO>();
            e1.Name = "E1";
            e1.KompletteAusgabe = false;
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            var vorlage = Zeigen<EvdaniaGrid>(dialog, "gridLaufendeAusgabeVorlage");
            var spalten = vorlage.Splits[0].DisplayColumns.Where(c => c.Visible).ToList();
            Assert.Equal("Name", spalten[0].DataColumn.DataField);
            Assert.True(spalten[0].Width < vorlage.Width);
            Assert.Contains(spalten, c => c.DataColumn.Caption == "Ist Knoten");
            Assert.DoesNotContain(spalten, c => c.DataColumn.DataField == "EvdaniaSystem");

            vorlage.ClearSelection();
            vorlage.Rows[0].Selected = true;
            vorlage.Rows[1].Selected = true;
            Steuerelement<Button>(dialog, "btnAddLaufend").PerformClick();
            var ausgabe = Steuerelement<EvdaniaGrid>(dialog, "gridLaufendeAusgabe");
            Assert.Equal(2, ((System.Collections.IList)((BindingSource)ausgabe.DataSource).List).Count);
        }
    }
}
