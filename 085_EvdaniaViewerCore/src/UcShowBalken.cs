/*
 * Shows one stacked bar per database element. The constructor calls CreateList, which reads each
 * element's maximum through the SQL in the SQLListe child of the XML node, and then DisplayBalken.
 * Each later call to Animation fills in the element's value for a time window. All elements live
 * in werteListe, keyed by name. GetData turns the entries that are shown into a table. Its Value
 * column holds the current value and its MaxValue column holds the remainder, so the two stacked
 * segments together reach the maximum. DisplayBalken widens the axis range and rebinds the chart,
 * and it runs again whenever the bar selection dialog or the group combo box changes which entries
 * are shown.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.Viewer.Core.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core
{
    public partial class UcShowBalken : UcBasis
    {
        private string dbPfadDateiname;

        private DatenbankManager datenbank;
        private string headerText;
        private XmlNode xmlBalken;
        /// <summary>
        /// Holds only elements whose maximum column was not null. A duplicate name from the query
        /// makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, BalkenElement> werteListe = new Dictionary<string, BalkenElement>();
        /// <summary>
        /// CreateList resets minimum to 0 and maximum to 5 percent above the largest maximum. After
        /// that, DisplayBalken only ever widens these bounds and never narrows them.
        /// </summary>
        private double minimum = double.MaxValue;
        private double maximum = double.MinValue;

        /// <summary>
        /// Both are taken from the chart in DisplayBalken: dscValue is Series[0] and dscMax is
        /// Series[1].
        /// </summary>
        private C1.Win.Chart.Series dscMax;
        private C1.Win.Chart.Series dscValue;

        /// <summary>
        /// Read from the IstKnoten attribute. bool.Parse throws unless the attribute text is a
        /// boolean literal.
        /// </summary>
        private bool istKnoten;
        /// <summary>
        /// Set to true as soon as one row with a non-null maximum has been read.
        /// </summary>
        public bool HasElems = false;

        /// <summary>
        /// Animation writes the start and end of the time window into its first two parameters.
        /// </summary>
        private DbCommand commandStep;
        private IEvdaniaSucheInNetzansicht netzansichtOwner;

        private List<string> gruppen;

        public UcShowBalken(string header, XmlNode xmlBalken, DbCommand animationCommand, DatenbankManager dbManager = null)
        : base(ViewerManager.Manager.MainForm)
        {
            this.InitializeComponent();

            if (dbManager == null)
            {
                this.datenbank = ViewerManager.Manager.AktuelleDatenbank;
            }
            else
            {
                this.datenbank = dbManager;
            }
            // Adds this window to the database's window list.
            datenbank.fensterListe.Add(this);
            this.lblDateiname.Text = datenbank.Basename;
            this.dbPfadDateiname = datenbank.Dateiname;
            this.headerText = header;
            this.Text = this.headerText;
            this.xmlBalken = xmlBalken;
            this.commandStep = animationCommand;
            this.istKnoten = bool.Parse(xmlBalken.Attributes["IstKnoten"].Value);
            this.c1Chart1.SetEvdaniaStandardChartOptions(true, true);
            this.c1Chart1.Series[0].Style.StrokeWidth = 1;
            this.c1Chart1.Series[1].Style.StrokeWidth = 1;
            this.c1Chart1.ToolTip.Active = false;

            // CreateList must run first, because DisplayBalken builds its axis range and rows from
            // the collected maxima.
            this.CreateList();
            this.DisplayBalken();
            if (UcManager == null)
            {
                SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
            }
        }

        private void CreateList()
        {
            // The query is expected to return the element name in column 0 and its maximum in
            // column 1.
            string sqlListe = xmlBalken.SelectSingleNode("SQLListe").InnerText;
            DbDataReader reader = datenbank.DB.ReadSelect(sqlListe);
            if (reader != null)
            {
                while (reader.Read())
                {
                    string element = reader.GetString(0);
                    if (!reader.IsDBNull(1))
                    {
                        double max = reader.GetDouble(1);
                        BalkenElement balkendaten = new BalkenElement();
                        balkendaten.MaxWert = max;
                        if (max > maximum) maximum = max;
                        balkendaten.Wert = 0;
                        balkendaten.Anzeigen = true;
                        werteListe.Add(element, balkendaten);

                        HasElems = true;
                    }
                }
                reader.Close();
            }

            // Example: if the largest maximum is 200, the axis runs from 0 to 210.
            minimum = 0;
            maximum = maximum * 1.05;
        }

        private void DisplayBalken()
        {
            c1Chart1.AxisY.Title = headerText;
            // The YAchse child sets the title of the X axis. Without it, the fixed text "Werte" is
            // used.
            XmlNode achseX = xmlBalken.SelectSingleNode("YAchse");
            if (achseX != null)
            {
                c1Chart1.AxisX.Title = Achsenbeschriftung(achseX);
            }
            else
            {
                c1Chart1.AxisX.Title = "Werte";
            }

            this.dscValue = c1Chart1.Series[0];
            this.dscMax = c1Chart1.Series[1];

            // Index numbers only the entries that are shown, in dictionary order. Hidden entries
            // keep their previous Index.
            int index = 0;
            foreach (KeyValuePair<string, BalkenElement> kvp in this.werteListe)
            {
                BalkenElement be = kvp.Value;
                if (be.Anzeigen)
                {
                    // Example: with MaxWert 200 and Wert 50, YMax is 150. Both 150 and 50 are
                    // checked against the current bounds.
                    if (be.YMax > maximum) maximum = be.YMax;
                    if (be.Wert > maximum) maximum = be.Wert;
                    if (be.YMax < minimum) minimum = be.YMax;
                    if (be.Wert < minimum) minimum = be.Wert;
                    be.Index = index;
                    index++;
                }
            }
            // These binding names must match the column names that GetData creates.
            c1Chart1.BindingX = "Element";
            dscValue.Binding = "Value";
            dscMax.Binding = "MaxValue";

            c1Chart1.DataSource = this.GetData();
            c1Chart1.AxisX.Min = minimum;
            c1Chart1.AxisX.Max = maximum;
        }

        /// <summary>
        /// Example row for an element with MaxWert 200 and Wert 50: name, 50, 150. Stacked, the two
        /// segments reach 200.
        /// </summary>
        private DataTable GetData()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Element", typeof(string));
            dataTable.Columns.Add("Value", typeof(double));
            dataTable.Columns.Add("MaxValue", typeof(double));

            foreach (KeyValuePair<string, BalkenElement> kvp in this.werteListe)
            {
                if (kvp.Value.Anzeigen)
                {
                    dataTable.Rows.Add(kvp.Key, kvp.Value.Wert, kvp.Value.MaxWert - kvp.Value.Wert);
                }
            }
            return dataTable;
        }

        private string Achsenbeschriftung(XmlNode achseXml)
        {
            string achsen = "";
            if (achseXml != null)
            {
                // The DisplayName attribute must exist; otherwise Value is read on null.
                achsen = achseXml.SelectSingleNode("@DisplayName").Value;

                // The Unit attribute is used only when there is no UnitReference attribute. An
                // unresolved UnitReference adds no unit. Example: DisplayName "Level" with Unit
                // "m" gives "Level [m]".
                XmlNode unitReference = achseXml.SelectSingleNode("@UnitReference");
                if (unitReference != null)
                {
                    UnitReference einheit = this.datenbank.CurrentMode.GetUnitReference(unitReference.Value);
                    if (einheit != null)
                    {
                        achsen += string.Format(" [{0}]", einheit.Text);
                    }
                }
                else
                {
                    unitReference = achseXml.SelectSingleNode("@Unit");
                    if (unitReference != null)
                    {
                        achsen += string.Format(" [{0}]", unitReference.Value);
                    }
                }
            }
            return achsen;
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            // FileMode.Create overwrites an existing file.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (FileStream fs = new FileStream(saveFileDialog1.FileName, FileMode.Create))
                {
                    // The suffix check is case-sensitive. Every other name, including the dialog's
                    // default wmf extension, gets PNG data.
                    if (saveFileDialog1.FileName.EndsWith(".jpg"))
                        c1Chart1.SaveImage(fs, C1.Win.Chart.ImageFormat.Jpg, c1Chart1.Width, c1Chart1.Height);
                    else
                        c1Chart1.SaveImage(fs, C1.Win.Chart.ImageFormat.Png, c1Chart1.Width, c1Chart1.Height);
                }
            }
        }

        private void mnuCopy_Click(object sender, EventArgs e)
        {
            this.c1Chart1.SaveImage(c1Chart1.Width, c1Chart1.Height);
        }

        private string GetUnit(string text)
        {
            // The match is greedy: "a [b] c [d]" yields "b] c [d". Text without brackets yields an
            // empty string.
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(text, @"\[(.*)\]");
            if (match.Success) return match.Groups[1].Value;
            return string.Empty;
        }

        private void mnuHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.GanglinienWeiterverwenden);
        }

        private void UcShowGraph_Load(object sender, EventArgs e)
        {
            this.menuStrip1.Visible = true;
            this.netzansichtOwner = ViewerManager.Manager.GetSucheInNetzansicht();
            this.SetCaption();
        }

        /// <summary>
        /// Example: a time of 12:00 with a delta of 5 minutes queries 11:55 to 12:05. A null value
        /// counts as 0, and names not in werteListe are ignored. Only the data source is rebuilt,
        /// so the axis bounds stay as DisplayBalken last set them.
        /// </summary>
        public void Animation(DateTime aktuellerZeitpunkt, TimeSpan delta)
        {
            this.commandStep.Parameters[0].Value = aktuellerZeitpunkt - delta;
            this.commandStep.Parameters[1].Value = aktuellerZeitpunkt + delta;

            DbDataReader reader = this.datenbank.DB.ReadSelect(this.commandStep);
            while (reader.Read())
            {
                string elementName = reader.GetString(0);
                double wert;
                if (reader.IsDBNull(1)) wert = 0;
                else wert = reader.GetDouble(1);
                BalkenElement br;
                if (this.werteListe.TryGetValue(elementName, out br))
                {
                    br.Wert = wert;
                }
            }
            reader.Close();

            c1Chart1.DataSource = this.GetData();
        }

        private void mnuBalkenauswahl_Click(object sender, EventArgs e)
        {
            // The dialog gets the same dictionary. After OK, the chart is rebuilt from the
            // Anzeigen flags as they then stand.
            FrmBalkenauswahl auswahl = new FrmBalkenauswahl(this.werteListe);
            if (auswahl.ShowDialog() == DialogResult.OK)
            {
                this.DisplayBalken();
            }
        }

        private void cbGruppen_EnabledChanged(object sender, EventArgs e)
        {
            this.lblGruppen.Enabled = this.cbGruppen.Enabled;
        }

        private void cbGruppen_DropDown(object sender, EventArgs e)
        {
            // The group list is reloaded from the database every time the dropdown opens.
            this.RefreshGruppen();
        }

        private void cbGruppen_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the "(All)" entry that RefreshGruppen puts first, so choosing it shows
            // every element.
            if (this.cbGruppen.SelectedIndex == 0)
            {
                foreach (KeyValuePair<string, BalkenElement> elem in this.werteListe)
                {
                    elem.Value.Anzeigen = true;
                }
                this.DisplayBalken();
            }
            else
            {
                string gruppenname = string.Empty;
                // With no selection, the index is -1 and an empty group name is looked up.
                if (this.cbGruppen.SelectedIndex >= 0) gruppenname = this.cbGruppen.SelectedItem.ToString();

                this.Cursor = Cursors.WaitCursor;

                // Everything is hidden first, so only members of the chosen group end up shown.
                foreach (KeyValuePair<string, BalkenElement> elem in this.werteListe)
                {
                    elem.Value.Anzeigen = false;
                }

                GruppenzuordnungsListe gruppenliste = this.datenbank.DB.Gruppen.GetGruppe(gruppenname);
                foreach (Gruppenzuordnung zuordnung in gruppenliste)
                {
                    // A node chart counts only node assignments, and any other chart counts only
                    // edge assignments.
                    if (this.istKnoten)
                    {
                        if (!zuordnung.IsKnoten) continue;
                    }
                    else
                    {
                        if (!zuordnung.IsKante) continue;
                    }

                    BalkenElement elem;
                    if (this.werteListe.TryGetValue(zuordnung.ElementName, out elem))
                    {
                        elem.Anzeigen = true;
                    }
                }

                this.DisplayBalken();

                this.Cursor = Cursors.Default;
            }
        }

        private void RefreshGruppen()
        {
            // The list is rebuilt on each call. The combo box items are replaced only when a
            // database is set.
            this.gruppen = new List<string>();
            if (this.datenbank != null)
            {
                this.gruppen.Add("(" + Resources.Alle + ")");
                this.gruppen.AddRange(this.datenbank.DB.Gruppen.GetList());

                this.cbGruppen.Items.Clear();
                this.cbGruppen.Items.AddRange(this.gruppen.ToArray());
            }
        }
    }
}
