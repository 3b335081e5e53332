using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        private static Control Feld(Form fenster, string name) => fenster.Controls.Find(name, true).Single();

        // Datei > Projekteinstellungen speichern and laden (the dialogs as 110's menu handlers make them): every field,
        // list and button lies inside the 800x500 window; the name and comment typed are saved in the .prjcfg file, the
        // load menu's file filter lists that file, and the load dialog shows name and comment again.
        [Fact]
        public void ProjekteinstellungenMitNameUndKommentarGespeichertGelistetUndGeladen()
        {
            DatenbankManager db = Oeffnen(Viewer(), Ergebnis("Netz"));
            var einstellung = new Projekteinstellung();
            einstellung.ProduktbezogeneEinstellungen.Add(new ProjekteinstellungProduktbezogeneEinstellungen { Produkt = "EXTRAN" });
            string datei = Path.Combine(dir, "projekt.prjcfg");
            using (var speichern = new FrmProjEinstellungenSave(einstellung, "EXTRAN"))
            {
                speichern.Show();
                foreach (Control feld in speichern.Controls.Cast<Control>().Where(c => c.Visible))
                    Assert.True(speichern.ClientRectangle.Contains(feld.Bounds), feld.Name + " " + feld.Bounds + " außerhalb " + speichern.ClientSize);
                Feld(speichern, "tbDateiname").Text = datei;
                Feld(speichern, "tbProjBezeichnung").Text = "Altstadt";
                Feld(speichern, "tbKommentar").Text = "Variante 2";
                ((Button)Feld(speichern, "btnGo")).PerformClick();
            }

            string filter = new ResourceManager("Evdania.Viewer.Properties.Resources", typeof(FrmViewerMain).Assembly).GetString("OpenProjFileFilter");
            Assert.Equal("*.prjcfg", filter.Split('|')[1]);
            Assert.True(Projekteinstellung.LoadFromFile(datei, out Projekteinstellung geladen, out _));
            using (var laden = new FrmProjEinstellungenLoad(geladen, db.CurrentMode.XmlGanglinien, new ReportEinstellung()))
            {
                laden.Show();
                Assert.Equal(new[] { "Altstadt", "Variante 2" }, new[] { Feld(laden, "tbProjBezeichnung").Text, Feld(laden, "tbKommentar").Text });
            }

            Assert.Empty(meldungen);
        }
    }
}
