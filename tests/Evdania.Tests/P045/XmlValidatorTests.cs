using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Viewer;
using Xunit;

namespace Evdania.Tests.P045
{
    // Shares the open forms with the other dialog-driving tests, so it runs apart from them.
    [Collection("P090")]
    public class XmlValidatorTests
    {
        private const string Xsd =
            "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">" +
            "<xs:element name=\"netz\"><xs:complexType><xs:sequence>" +
            "<xs:element name=\"haltung\" maxOccurs=\"unbounded\"><xs:complexType><xs:sequence>" +
            "<xs:element name=\"laenge\" type=\"xs:double\"/></xs:sequence></xs:complexType></xs:element>" +
            "</xs:sequence></xs:complexType></xs:element></xs:schema>";

        [Fact]
        public void ViewerToolValidatesTheChosenFileAndListsItsErrors()
        {
            string dir = Path.Combine(Path.GetTempPath(), "y1_p045_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xsd = Path.Combine(dir, "netz.xsd");
            string xml = Path.Combine(dir, "netz.xml");
            File.WriteAllText(xsd, Xsd);
            File.WriteAllText(xml, "<netz>\n<haltung><laenge>12.5</laenge></haltung>\n<haltung><laenge>lang</laenge></haltung>\n</netz>");

            // The viewer starts its tools from the library beside it, by class name.
            ISimpleExtras tool = ExtraFabrik.GetInterface<ISimpleExtras>("Evdania.ObtaRo.dll", "Evdania.ObtaRo.XmlValidator");
            Assert.NotNull(tool);

            string[] row = null;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name == "FormXmlValidator" && form.Visible)
                    {
                        form.Controls.Find("txtSchema", true)[0].Text = xsd;
                        form.Controls.Find("txtXmlDatei", true)[0].Text = xml;
                        ((Button)form.Controls.Find("cmdOk", true)[0]).PerformClick();
                    }
                    else if (form.GetType().Name == "FrmValidationErrors" && form.Visible)
                    {
                        var list = (ListView)form.Controls.Find("lvErrors", true)[0];
                        if (list.Items.Count == 0)
                            continue;
                        timer.Stop();
                        row = list.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray();
                        ((Button)form.Controls.Find("cmdOk", true)[0]).PerformClick();
                    }
                }
            };
            timer.Start();
            tool.DoWork();
            timer.Dispose();
            Directory.Delete(dir, true);

            Assert.NotNull(row);
            string fehler = Assert.Single(row);
            // Line 3 holds the bad length; the path names the element being read.
            Assert.StartsWith("3|Fehler|", fehler);
            Assert.EndsWith("|/netz/haltung/laenge/", fehler);
        }
    
        [Fact]
        public void ErrorDialogSavesTheErrorsAsCsv()
        {
            string dir = Path.Combine(Path.GetTempPath(), "y1_p045_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string xsd = Path.Combine(dir, "netz.xsd");
            string xml = Path.Combine(dir, "netz.xml");
            string csv = Path.Combine(dir, "fehler.csv");
            File.WriteAllText(xsd, Xsd);
            File.WriteAllText(xml, "<netz>\n<haltung><laenge>x</laenge></haltung>\n<kanal/>\n</netz>");

            // As the ISYBAU import calls it: validate the file, then show the errors.
            var validator = new Evdania.ObtaRo.XmlValidator(xsd, xml);
            Assert.False(validator.Validate());
            Assert.Equal(2, validator.ErrorCount);

            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            bool saveClicked = false;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible)
                        continue;
                    if (form.GetType().Name == "FrmValidationErrors")
                    {
                        if (!saveClicked)
                        {
                            saveClicked = true;
                            // Clicked after this tick returns, so the timer keeps ticking while the file dialog is open.
                            var save = (Button)form.Controls.Find("cmdSave", true)[0];
                            form.BeginInvoke(new Action(save.PerformClick));
                        }
                        else if (File.Exists(csv))
                        {
                            timer.Stop();
                            ((Button)form.Controls.Find("cmdOk", true)[0]).PerformClick();
                        }
                    }
                    else if (saveClicked && form.GetType().Name == "DialogForm")
                    {
                        // The file dialog: type the name into its editable box and confirm.
                        ComboBox name = All(form).OfType<ComboBox>().First(b => b.DropDownStyle == ComboBoxStyle.DropDown);
                        name.Text = csv;
                        form.AcceptButton.PerformClick();
                    }
                }
            };
            timer.Start();
            validator.ShowErrorDialog();
            timer.Dispose();

            string[] lines = File.ReadAllLines(csv);
            Directory.Delete(dir, true);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("2;", lines[0]);
            Assert.EndsWith(";/netz/haltung/laenge/", lines[0]);
            // The self-closing element reports its parent's path.
            Assert.StartsWith("3;", lines[1]);
            Assert.EndsWith(";/netz/", lines[1]);
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in All(c))
                    yield return inner;
            }
        }
    }
}
