/*
 * Builds a paginated print-preview document from a report definition by querying one database, or
 * two when a comparison database with the same program name is supplied. Each displayed section
 * becomes a table, a set of charts or a list of labelled line items. The Load handler drives the
 * whole process: it installs page header and footer, walks the sections through CreateAbschnitt,
 * which dispatches on the section item's type, then prepends table of contents and cover page and
 * calls Generate. In comparison mode each main value is matched against the comparison data, and
 * the diff display mode decides which pairs appear. Column metadata built per table is updated
 * while cells are converted and feeds the aggregate rows written at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using C1.FenleVel;
using C1.Win.C1Chart;
using Evdania.Extran.Database;
using Evdania.Viewer.Report;

namespace Evdania.Viewer
{
    /// <summary>
    /// Report form that fills the inherited document object. Every rendering step below appends
    /// render objects to document.Body or to containers that end up there, so nothing is visible
    /// until FrmShowReport_Load calls document.Generate.
    /// </summary>
    public class FrmShowReport : FrmShowReportBasis
    {
        /// <summary>
        /// Main database; every report query runs here first, and the comparison database is
        /// queried with the same SQL text afterwards.
        /// </summary>
        private DirectDatabase db;

        /// <summary>
        /// Yields null whenever no comparison database was kept, which is what switches every
        /// comparison branch off through isVergleichsbericht.
        /// </summary>
        private DirectDatabase dbVergleich
        {
            get
            {
                if (vergleichsDatenbank == null)
                    return null;
                return vergleichsDatenbank.DB;
            }
        }

        /// <summary>
        /// True only when the second constructor kept a comparison database, because its program
        /// name matched the main one.
        /// </summary>
        private bool isVergleichsbericht
        {
            get { return !(dbVergleich == null); }
        }

        /// <summary>
        /// Printed as the "Stand" date on the cover page and next to each section heading when the
        /// report asks for a date.
        /// </summary>
        private DateTime berichtsdatum;
        /// <summary>
        /// Page number assigned to the first section that is actually printed; cover and table of
        /// contents pages do not shift it.
        /// </summary>
        private int ersteSeitennummer;
        /// <summary>
        /// Cleared by CreateAbschnitt once page numbering has been set, so the numbering change is
        /// attached to exactly one section container.
        /// </summary>
        private bool ersterAbschnitt = true;
        private Bericht bericht;
        private ViewModus viewModus;
        /// <summary>
        /// Collects one entry per printed section during CreateAbschnitt, and is placed on its own
        /// page at the front after all sections exist.
        /// </summary>
        private RenderToc inhaltsverzeichnis;

        private Datenbank vergleichsDatenbank;
        /// <summary>
        /// Key text of the main row currently being matched in comparison mode; null means rows are
        /// paired by position instead of by key.
        /// </summary>
        private string currentItem;
        /// <summary>
        /// Working list of comparison rows not yet paired with a main row. Matched rows are
        /// removed, and whatever remains at the end is printed as comparison-only rows.
        /// </summary>
        private List<DataRow> listVerglDaten;
        /// <summary>
        /// Chosen comparison display mode; it decides whether all rows, all rows plus differing
        /// counterparts, or only differing rows are written.
        /// </summary>
        private EReportDiffAnzeigeModus eDiffAnzeigeModus;
        private string diffAnzeigeModusText;

        #region Schriftarten
        /// <summary>
        /// Shared across all form instances; the sizes give a fixed hierarchy from body text (7) to
        /// cover title (14).
        /// </summary>
        private static Font FontStandard = new Font("Arial", 7);
        private static Font FontUeberschrift1 = new Font("Arial", 14);
        private static Font FontUeberschrift2 = new Font("Arial", 12);
        private static Font FontUeberschrift3 = new Font("Arial", 10);
        #endregion

        /// <summary>
        /// Stores the inputs and defers all work to the Load event, so the document is built only
        /// once the form is shown.
        /// </summary>
        public FrmShowReport(ViewModus modus, DirectDatabase datenbank, Bericht report, DateTime datum, int ersteSeite)
        {
            db = datenbank;
            bericht = report;
            berichtsdatum = datum;
            ersteSeitennummer = ersteSeite;
            viewModus = modus;
            Load += FrmShowReport_Load;
        }

        /// <summary>
        /// Chains to the plain constructor and then keeps the comparison database only when both
        /// program names are equal; otherwise the report renders as a normal report, although the
        /// diff mode is still recorded. The parameter shadows the field, which is why the field is
        /// addressed through this.
        /// </summary>
        public FrmShowReport(Datenbank datenbank, Datenbank vergleichsDatenbank, ReportDiffAnzeigeModus diffAnzeigeModus, Bericht report, DateTime datum, int ersteSeite)
            : this(datenbank.CurrentMode, datenbank.DB, report, datum, ersteSeite)
        {
            if (datenbank.CurrentMode.Programmname.Equals(vergleichsDatenbank.CurrentMode.Programmname))
            {
                this.vergleichsDatenbank = vergleichsDatenbank;
            }
            else
            {
                this.vergleichsDatenbank = null;
            }
            eDiffAnzeigeModus = diffAnzeigeModus.EnumReportDiffAnzeigeModus;
            diffAnzeigeModusText = diffAnzeigeModus.ToString();
        }

        /// <summary>
        /// One reference value for a chart: its label, numeric value, the preformatted text shown
        /// above the chart, and whether a horizontal line is drawn at that value.
        /// </summary>
        class Konstante
        {
            public string Bezeichnung;
            public double wert;
            public string ausgabe;
            public bool linieZeichnen;
        }
        /// <summary>
        /// Chart produced for one variable plus the ranges needed for common scaling. A null chart
        /// marks a variable whose query returned no rows; such entries are skipped when drawing.
        /// </summary>
        class Diagramm
        {
            public C1Chart chart;
            public List<Konstante> listeKonstanten;
            public string title;
            public double minY;
            public double maxY;
            public double minX;
            public double maxX;
            public bool istProfil;

            /// <summary>
            /// Used for time axes: minX and maxX stay at 0, since time ranges are not part of the
            /// shared X scaling.
            /// </summary>
            public Diagramm(string title, C1Chart c, List<Konstante> l, double w1, double w2)
            {
                chart = c;
                listeKonstanten = l;
                this.title = title;
                minY = w1;
                maxY = w2;
            }

            /// <summary>
            /// Used for numeric and profile X axes, where the X range is stored so every chart can
            /// share the largest X span.
            /// </summary>
            public Diagramm(string title, C1Chart c, List<Konstante> l, double w1, double w2, double minx, double maxx)
            {
                chart = c;
                listeKonstanten = l;
                this.title = title;
                minY = w1;
                maxY = w2;
                minX = minx;
                maxX = maxx;
            }
        }

        #region FrmShowReport_Load
        /// <summary>
        /// Runs the build in a fixed order: title and orientation, page header and footer,
        /// sections, then table of contents and cover inserted at the front, then Generate.
        /// </summary>
        private void FrmShowReport_Load(object sender, EventArgs e)
        {
            // Titel setzen
            this.Text = bericht.Bezeichnung;

            // Seiten querformat ?
            document.PageLayout.PageSettings.Landscape =
                (bericht.Orientierung == BerichtOrientierung.Querformat);

            // Must exist before the section loop, because CreateAbschnitt adds an entry for each
            // printed section.
            inhaltsverzeichnis = new RenderToc();

            // Header and footer go onto document.PageLayout before any section is created, so
            // landscape sections that clone this layout inherit them.
            CreatePageHeader();

            // Any exception while building is logged and shown in a message box; Generate is then
            // skipped because it sits inside the same try block.
            try
            {
                foreach (BerichtAbschnitt abschnitt in bericht.Abschnitt)
                {
                    // A section is rendered only when its condition result and its own display
                    // flag are both true.
                    if ((abschnitt.BedingungShowAbschnittResult) && abschnitt.Anzeigen)
                        CreateAbschnitt(abschnitt);
                }

                // Deckblattseite ganz zum Schluss
                if (bericht.Inhaltsverzeichnis)
                {
                    // Table-of-contents page: bold heading above the collected entries, followed
                    // by a page break.
                    var itgd = new RenderArea();
                    var rt = new RenderText();
                    rt.Text = Properties.Resources.Inhaltsverzeichnis;
                    rt.Style.Font = FontUeberschrift3;
                    rt.Style.FontBold = true;
                    rt.Style.Spacing.Bottom = "1cm";
                    rt.Width = "80%";

                    itgd.Children.Add(rt);
                    itgd.Children.Add(inhaltsverzeichnis);
                    itgd.BreakAfter = BreakEnum.Page;

                    // Gives this page its own footer without page numbers.
                    SimplePageFrame(itgd);

                    // Inserted at index 0; the cover is inserted at index 0 afterwards, so the
                    // final order is cover, table of contents, sections.
                    document.Body.Children.Insert(0, itgd);
                }

                // Cover page: report title, comparison titles when applicable, data from the cover
                // query for each database, and optionally the date.
                if (bericht.Deckblatt)
                {
                    var itgd = new RenderArea();
                    var rt = new RenderText
                                 {
                                     Text = bericht.Bezeichnung
                                 };
                    rt.Style.Font = FontUeberschrift1;
                    rt.Style.FontBold = true;
                    rt.Style.Spacing.Bottom = "1cm";
                    rt.Style.Spacing.Top = "4cm";
                    rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                    itgd.Children.Add(rt);

                    // In comparison mode the cover states that it is a comparison report and names
                    // the chosen display mode.
                    if (isVergleichsbericht)
                    {
                        rt = new RenderText
                                 {
                                     Text = Properties.Resources.Vergleichsbericht
                                 };
                        rt.Style.Font = FontUeberschrift1;
                        rt.Style.FontBold = true;
                        rt.Style.Spacing.Bottom = "0.5cm";
                        rt.Style.Spacing.Top = "0cm";
                        rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                        itgd.Children.Add(rt);

                        rt = new RenderText
                                 {
                                     Text = Properties.Resources.VergleichsberichtAnzeigemodus + ": " + diffAnzeigeModusText
                                 };
                        rt.Style.Font = FontUeberschrift3;
                        rt.Style.FontBold = true;
                        rt.Style.Spacing.Bottom = "2cm";
                        rt.Style.Spacing.Top = "0cm";
                        rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                        itgd.Children.Add(rt);
                    }

                    // The cover query runs against the main database first; in comparison mode a
                    // dashed separator and the same query against the comparison database follow.
                    if (bericht.SQLDeckblatt != null && bericht.SQLDeckblatt.Length > 0)
                    {
                        // eigene Datenbank
                        HoleDBDeckblattdaten(itgd, db, db.Basename, false);

                        if (isVergleichsbericht)
                        {
                            rt = new RenderText
                                     {
                                         Text = " -------------------------------------------- "
                                     };
                            rt.Style.Font = FontStandard;
                            rt.Style.Spacing.Bottom = "0.5cm";
                            rt.Style.Spacing.Bottom = "1cm";
                            rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                            itgd.Children.Add(rt);

                            // Vergleichsdatenbank
                            HoleDBDeckblattdaten(itgd, dbVergleich, dbVergleich.Basename, true);

                        }
                    }
                    // Date text comes from a resource format string filled with the short date of
                    // berichtsdatum in the current culture.
                    if (bericht.MitDatum)
                    {
                        rt = new RenderText
                                 {
                                     Text = string.Format(Properties.Resources.Stand, berichtsdatum.ToShortDateString())
                                 };
                        rt.Style.Font = FontStandard;
                        rt.Style.Spacing.Bottom = "1cm";
                        rt.Style.Spacing.Top = "1cm";
                        rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                        itgd.Children.Add(rt);
                    }

                    itgd.BreakAfter = BreakEnum.Page;

                    SimplePageFrame(itgd);

                    // Index 0 places the cover ahead of the table of contents inserted earlier.
                    document.Body.Children.Insert(0, itgd);
                }

                // Lays out pages from the body built above; header, footer and numbering changes
                // take effect here.
                document.Generate();
            }
            catch (Exception ex)
            {
                // Failures are logged with the full exception, and the user only sees the message
                // text.
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Writes the cover block for one database from the first row of the cover query. Columns
        /// 0, 1 and 2 are read by index, so the query must return at least three columns; null
        /// columns are skipped and an empty result adds nothing. In comparison mode the database
        /// name follows, shaded gray for the comparison database.
        /// </summary>
        private void HoleDBDeckblattdaten(RenderArea ra, DirectDatabase database, string dbName, bool isVergleichstext)
        {
            // Same SQL text for both databases; only the connection differs.
            var reader = database.ReadSelect(bericht.SQLDeckblatt);
            if (reader.Read())
            {
                if (!reader.IsDBNull(0))
                {
                    RenderText rt;
                    rt = new RenderText
                             {
                                 Text = reader.GetString(0).Trim()
                             };
                    rt.Style.Font = FontUeberschrift2;
                    rt.Style.FontBold = true;
                    rt.Style.Spacing.Bottom = "0.5cm";
                    rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(rt);

                }
                if (!reader.IsDBNull(1))
                {
                    RenderText rt;
                    rt = new RenderText
                             {
                                 Text = reader.GetString(1).Trim()
                             };
                    rt.Style.Font = FontUeberschrift3;
                    rt.Style.FontBold = true;
                    rt.Style.Spacing.Bottom = "0.5cm";
                    rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(rt);
                }
                if (!reader.IsDBNull(2))
                {
                    RenderText rt;
                    rt = new RenderText
                             {
                                 Text = reader.GetString(2).Trim()
                             };
                    rt.Style.Font = FontUeberschrift3;
                    rt.Style.FontBold = true;
                    rt.Style.Spacing.Bottom = "1cm";
                    rt.Style.Spacing.Top = "0.5cm";
                    rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(rt);
                }
                // The database name box tells the reader which of the two cover blocks belongs to
                // which database.
                if (isVergleichsbericht)
                {
                    RenderText rt;
                    rt = new RenderText
                             {
                                 Text = dbName
                             };
                    rt.Style.Font = FontUeberschrift3;
                    rt.Style.FontBold = true;
                    rt.Style.Spacing.Bottom = "1cm";
                    rt.Style.Spacing.Left = "3cm";
                    rt.Style.Spacing.Right = "3cm";
                    rt.Style.TextAlignHorz = AlignHorzEnum.Center;

                    // Gray background matches the shading used for comparison values throughout
                    // the report.
                    if (isVergleichstext)
                    {
                        // Hintergrund grauweiss
                        rt.Style.BackColor = Color.LightGray;
                    }
                    ra.Children.Add(rt);
                }
            }
            // close the reader
            reader.Close();
        }

        /// <summary>
        /// Builds the page header shown on normal pages and attaches the footer. With a report
        /// header it shows logo and company data between double rules; without it only a 2cm blank
        /// area keeps the top margin consistent.
        /// </summary>
        private void CreatePageHeader()
        {
            var ra = new RenderArea();
            ra.Style.Spacing.Bottom = "5mm";

            if (bericht.MitBerichtskopf)
            {
                // Berichtskopf

                // Logo und Firmendaten
                var ra1 = new RenderArea();
                // Logo, a 0.5cm spacer and the company block are laid out side by side.
                ra1.Stacking = StackingRulesEnum.BlockLeftToRight;

                var ril = new RenderImage();
                ril.Width = "3cm";
                ril.Height = "1.7cm";
                ril.Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;

                // The logo file name is relative to the common application data folder. A missing
                // file is reported in a message box, and the header is still built with an empty
                // image box.
                if ((Program.Settings.Firmendaten.Logo != null) &&
                    (Program.Settings.Firmendaten.Logo.Length > 0))
                {
                    string fn = Application.CommonAppDataPath + "\\" + Program.Settings.Firmendaten.Logo;
                    if (File.Exists(fn))
                        ril.Image = Image.FromFile(fn);
                    else
                        MessageBox.Show(string.Format(Properties.Resources.LogoNichtGefunden,fn));
                }

                ra1.Children.Add(ril);

                var rempt = new RenderEmpty();
                rempt.Width = "0.5cm";
                ra1.Children.Add(rempt);

                // Right-hand block stacked vertically: a double rule, then the company data table.
                var ra2 = new RenderArea();
                ra2.Stacking = StackingRulesEnum.BlockTopToBottom;

                // Linie oben
                var rl = new RenderLine();
                // Two 0.2mm lines separated by 0.5mm of spacing form the double rule; the same
                // pattern is repeated below the header.
                rl.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                rl.Width = "parent";
                rl.Line.Y1 = "0.2mm";
                rl.Line.Y2 = "0.2mm";
                rl.Style.Spacing.Top = "0.3cm";
                ra2.Children.Add(rl);

                rl = new RenderLine();
                rl.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                rl.Width = "parent";
                rl.Line.Y1 = "0.8mm";
                rl.Line.Y2 = "0.8mm";
                rl.Style.Spacing.Bottom = "0.2cm";
                rl.Style.Spacing.Top = "0.5mm";
                ra2.Children.Add(rl);

                // Firmendaten
                var tbl = new RenderTable(4, 3);
                tbl.ColumnSizingMode = TableSizingModeEnum.Fixed;
                tbl.CellStyle.Padding.All = "0mm";
                tbl.Cols[0].Width = "5.5cm";
                tbl.Cols[1].Width = "3.7cm";
                tbl.Style.Font = FontStandard;

                tbl.Cells[0, 0].Text = Program.Settings.Firmendaten.Buero1;
                tbl.Cells[1, 0].Text = Program.Settings.Firmendaten.Buero2;
                tbl.Cells[2, 0].Text = Program.Settings.Firmendaten.Strasse;
                tbl.Cells[3, 0].Text = Program.Settings.Firmendaten.Ort;

                tbl.Cells[2, 1].Text = string.Format(Properties.Resources.Telefon, Program.Settings.Firmendaten.Telefon);
                tbl.Cells[3, 1].Text = string.Format(Properties.Resources.Fax, Program.Settings.Firmendaten.Fax);

                tbl.Cells[2, 2].Text = string.Format(Properties.Resources.EMail, Program.Settings.Firmendaten.EMail);
                tbl.Cells[3, 2].Text = string.Format(Properties.Resources.Internet, Program.Settings.Firmendaten.Web);

                ra2.Children.Add(tbl);
                ra1.Children.Add(ra2);
                ra.Children.Add(ra1);

                // Linie unten
                rl = new RenderLine();
                rl.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                rl.Width = "parent";
                rl.Line.Y1 = "0.1mm";
                rl.Line.Y2 = "0.1mm";
                rl.Style.Spacing.Top = "0.2cm";
                ra.Children.Add(rl);

                rl = new RenderLine();
                rl.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                rl.Width = "parent";
                rl.Line.Y1 = "0.8mm";
                rl.Line.Y2 = "0.8mm";
                rl.Style.Spacing.Bottom = "0.2cm";
                rl.Style.Spacing.Top = "0.5mm";
                ra.Children.Add(rl);
            }
            else
            {
                // kein Berichtskopf, aber Abstand
                ra.Height = "2cm";
            }

            document.PageLayout.PageHeader = ra;

            // Page numbers appear on normal pages only when the report enables them; cover and
            // table of contents build their own footer without numbers.
            document.PageLayout.PageFooter = CreatePageFooter(bericht.MitSeitenzahl);

        }

        /// <summary>
        /// Builds the footer: on the left a rule with program name and version beneath it plus an
        /// embedded logo; on the right a rule and a two-cell table with the imprint text and,
        /// optionally, the page number text aligned right.
        /// </summary>
        private RenderObject CreatePageFooter(bool mitSeitenanzahl)
        {
            // fl is the space above the footer rules and fs the small gap and padding around the
            // footer text.
            string fl = "0.1cm";
            string fs = "0.05cm";

            var l = new LineDef("0.2mm", Color.Black);

            //Fußzeile
            var raFuss = new RenderArea {Name = "fuss"};
            raFuss.Style.Spacing.Top = "0.2cm";
            raFuss.Stacking = StackingRulesEnum.BlockLeftToRight;

            var raFussL = new RenderArea();
            raFussL.Name = "fussL";
            raFussL.Stacking = StackingRulesEnum.BlockLeftToRight;
            raFussL.Width = "5.35cm";

            var ra = new RenderArea();
            ra.Stacking = StackingRulesEnum.BlockTopToBottom;
            ra.Width = "4.25cm";

            var rl = new RenderLine();
            rl.Style.ShapeLine = l;
            rl.Width = "parent";
            rl.Line.Y1 = "0.2mm";
            rl.Line.Y2 = "0.2mm";
            rl.Style.Spacing.Top = fl;
            ra.Children.Add(rl);

            var rt = new RenderText();
            rt.Style.Font = FontStandard;
            rt.Style.Spacing.Top = fs;
            rt.Width = "4.25cm";
            rt.Text = viewModus.Programmname + " " + viewModus.Programmversion;
            ra.Children.Add(rt);

            raFussL.Children.Add(ra);

            var ril = new RenderImage();
            ril.Width = "1.1cm";
            ril.Height = "0.6cm";
            ril.Style.Spacing.Left = "0.2cm";
            ril.Style.Spacing.Right = "0.2cm";
            // Ressource laden
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // The logo must be embedded in this assembly under exactly this manifest name, because
            // the stream is read without a fallback.
            Stream myStream = myAssembly.GetManifestResourceStream(
    "Evdania.Viewer.Logo-Evdania-Bericht.emf");
            ril.Image = Image.FromStream(myStream);

            raFussL.Children.Add(ril);
            raFuss.Children.Add(raFussL);

            var raFussR = new RenderArea();
            raFussR.Stacking = StackingRulesEnum.BlockTopToBottom;
            // Right block takes whatever width the left block (5.35cm) leaves in the footer.
            raFussR.Width = "parent - prev.width";

            rl = new RenderLine();
            rl.Style.ShapeLine = l;
            rl.Width = "parent";
            rl.Line.Y1 = "0.2mm";
            rl.Line.Y2 = "0.2mm";
            rl.Style.Spacing.Top = fl;
            raFussR.Children.Add(rl);

            var tbl = new RenderTable(1, 2);
            tbl.ColumnSizingMode = TableSizingModeEnum.Fixed;
            tbl.Width = "parent";
            tbl.CellStyle.Padding.All = fs;
            // Column 0 starts at 9cm but may stretch, so the page-number cell keeps to the right
            // edge.
            tbl.Cols[0].Width = "9cm";
            tbl.Cols[0].Stretch = StretchColumnEnum.Yes;

            tbl.Style.Font = FontStandard;

            tbl.Cells[0, 0].Text = Properties.Resources.ReportImpressumEvdania;

            // Page number text is chosen from two resources: one including the total page count
            // and one without; when numbering is off the cell stays empty.
            string strSeitenanzahl = string.Empty;
            if (mitSeitenanzahl)
            {
                if (bericht.MitSeitenanzahl)
                    strSeitenanzahl = Properties.Resources.PageFooter;
                else
                    strSeitenanzahl = Properties.Resources.PageFooterOhneSAnzahl;
            }

            tbl.Cells[0, 1].Text = strSeitenanzahl;
            tbl.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;

            raFussR.Children.Add(tbl);
            raFuss.Children.Add(raFussR);

            return raFuss;
        }

        /// <summary>
        /// Attaches a nested page-layout change before the given object so its page starts with a
        /// fresh layout whose footer has no page numbers and no page header.
        /// </summary>
        private void SimplePageFrame(RenderObject renderObject)
        {
            var nl = new LayoutChangeNewPage {Nested = true};
            renderObject.LayoutChangeBefore = nl;
            nl.PageLayout = new PageLayout();
            nl.PageLayout.PageFooter = CreatePageFooter(false);
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example it's
        /// becomes it''s.
        /// </summary>
        private static string SqlText(string wert)
        {
            return wert.Replace("'", "''");
        }

        /// <summary>
        /// Renders a table section in one of three ways: a SELECT in Variable yields one sub-table
        /// per result row, any other Variable text is parsed as an enumeration list, and no
        /// Variable yields a single table from Abfrage. Returns true when at least one table had
        /// rows.
        /// </summary>
        private bool CreateTabelle(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt)
        {
            var tabelle = aktuellerAbschnitt.Item as BerichtAbschnittTabelle;

            var dt = new DataTable();
            if (tabelle.Variable != null && tabelle.Variable.Length > 0)
            {
                // Detection is case-insensitive but needs SELECT at the very start; leading
                // whitespace sends the text down the enumeration path.
                if (tabelle.Variable.ToUpper().StartsWith("SELECT"))
                {
                    var reader = db.ReadSelect(tabelle.Variable);

                    // load it into a DataTable
                    dt.Load(reader);

                    // close the reader
                    reader.Close();

                    bool inhalteGefunden = false;

                    bool erster = true;

                    // An empty variable query prints the general empty-table notice and returns
                    // false without querying Abfrage.
                    if (dt.Rows.Count < 1)
                    {
                        var rt = new RenderText();
                        rt.Text = string.Format(Properties.Resources.TabelleIstLeer, aktuellerAbschnitt.Bezeichnung);
                        rt.Style.FontBold = true;
                        abschnitt.Children.Add(rt);
                        return false;
                    }

                    // Tabelle für jeden Wert in der Var-SQL:
                    foreach (DataRow dr in dt.Rows)
                    {
                        // Each sub-table starts from the original Abfrage, so @1 is replaced
                        // freshly for every variable row.
                        string abfrage = aktuellerAbschnitt.Abfrage;
                        string displayname = string.Empty;
                        // An empty first column, including DBNull whose text is empty, is treated
                        // as NULL: the exact text = '@1' becomes IS NULL, so WHERE typ = '@1'
                        // turns into WHERE typ  IS NULL. Queries written differently keep the
                        // placeholder unreplaced.
                        if (dr[0].ToString().Equals(""))
                        {
                            // Spezialfall für NULL:
                            abfrage = abfrage.Replace("= '@1'", " IS NULL");
                            displayname = Properties.Resources.WertNichtDefiniert;
                        }
                        else
                        {
                            // Non-empty values are quote-escaped before substitution; the heading
                            // uses the second column when the variable query returns at least two
                            // columns, otherwise the value itself.
                            abfrage = abfrage.Replace("@1", SqlText(dr[0].ToString()));

                            if (dr.ItemArray.Length >= 2)
                                displayname = dr[1].ToString();
                            else
                                displayname = dr[0].ToString();
                        }
                        var rt = new RenderText {Text = displayname};
                        rt.Style.FontBold = true;
                        // Only the first sub-table heading has no top padding, so sub-tables after
                        // it are separated by 0.5cm.
                        if (erster)
                            erster = false;
                        else
                            rt.Style.Padding.Top = "0.5cm";

                        rt.Style.Padding.Bottom = "0.2cm";
                        abschnitt.Children.Add(rt);

                        // Every sub-table is rendered; the |= keeps the result true once any of
                        // them had data.
                        inhalteGefunden |= CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, abfrage, displayname);
                    }

                    return inhalteGefunden;
                }
                // Variable text that is not a SELECT is handled as a semicolon-separated
                // enumeration.
                return CreateTabellenInhalteFuerEnumerationen(aktuellerAbschnitt, abschnitt, tabelle.Variable);
            }
            // Empty display name makes an empty result print the general notice rather than the
            // per-variable one.
            return CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, aktuellerAbschnitt.Abfrage, "");
        }

        bool CreateTabellenInhalteFuerEnumerationen(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string variablentext)
        {
            bool inhalteGefunden = false;
            // Format X,Y fuer jeden Abschnitt, !!!mit Semikolon getrennt!!!
            string varText = variablentext;
            bool erster = true;

            // variable.Value Analyse
            foreach (string variable in varText.Split(new[] { ';' }))
            {
                // The value is inserted into the query verbatim, without the quote doubling done
                // by SqlText.
                string[] splitVar = variable.Split(new[] { ',' });
                if (splitVar.Length == 2 || // x,y
                    splitVar.Length == 3)   // x,y,Klassenname für invisible
                {
                    bool invisibleGesetzt = false;
                    string className = null;
                    string abfrage = aktuellerAbschnitt.Abfrage;
                    abfrage = abfrage.Replace("@1", splitVar[0]);
                    string displayname = splitVar[1];
                    if (splitVar.Length == 3)
                    {
                        className = splitVar[2];
                        // A third element names a class that is added to the current mode's
                        // invisible set only for this sub-table, hiding columns tagged with it; it
                        // is added and removed only when it was not already present, so existing
                        // entries survive.
                        if ((className.Length > 0)
                            && (!Viewer.FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains(className)))
                        {
                            invisibleGesetzt = true;
                            FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Add(className);
                        }
                    }

                    var rt = new RenderText {Text = displayname};
                    rt.Style.FontBold = true;
                    if (erster)
                        erster = false;
                    else
                        rt.Style.Padding.Top = "0.5cm";

                    rt.Style.Padding.Bottom = "0.2cm";

                    abschnitt.Children.Add(rt);

                    // Runs while the temporary class is in the invisible set, which is what makes
                    // CreateTabellenInhalte drop the tagged columns.
                    inhalteGefunden |= CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, abfrage, displayname);

                    if (invisibleGesetzt)
                    {
                        FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.InvisibleKlassen.Remove(className);
                    }
                }
            }
            return inhalteGefunden;
        }

        /// <summary>
        /// Renders one table for a query. It loads the main rows, optionally the comparison rows,
        /// builds per-column display info from the report definition, writes data rows according to
        /// the diff mode, then inserts header rows at the top and appends aggregate rows. Returns
        /// false and writes a notice when no row ends up in the table.
        /// </summary>
        bool CreateTabellenInhalte(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string abfrage, string variablenname)
        {
            // holt die nächste Tabelle
            var tabelle = aktuellerAbschnitt.Item as BerichtAbschnittTabelle;

            var reader = db.ReadSelect(abfrage);
            // A null reader returns false without any notice in the section.
            if (reader == null)
                return false;

            var datenTab = new DataTable();
            datenTab.Load(reader);
            reader.Close();

            int zeile = 0;
            // Reflects only the main query; it is reset to false further down when the diff mode
            // filters out every row.
            bool inhalteGefunden = datenTab.Rows.Count > 0;

            if (!inhalteGefunden)
            {
                WriteTabelleHatKeineDaten(aktuellerAbschnitt, abschnitt, variablenname);
            }
            else
            {
                // Runde1 Vergleichsbericht
                int pKeyIndex = -1;
                // Wenn Col[pkey] existiert, merken
                if (isVergleichsbericht && (datenTab.Columns[tabelle.PKeySpalte] != null))
                {
                    pKeyIndex = datenTab.Columns[tabelle.PKeySpalte].Ordinal;
                }

                // über Vergleichsbericht-DB holen
                DataTable verglDatenTab = new DataTable();
                bool vglErgebnis = false;
                if (isVergleichsbericht)
                {
                    // Same SQL against the comparison database; the column layout is assumed to
                    // match the main result because columns are removed by the same index below.
                    reader = dbVergleich.ReadSelect(abfrage);

                    verglDatenTab.Load(reader);
                    reader.Close();

                    vglErgebnis = verglDatenTab.Rows.Count > 0;
                }

                bool gruppenSummeVorhanden = false;

                // Daten aufbereiten
                var rt = new RenderTable {Style = {GridLines = {Vert = LineDef.Default, Left = LineDef.Default, Right = LineDef.Default, Bottom = LineDef.Default, Top = LineDef.Default}}};
                if (tabelle.MitZellenRahmen)
                {
                    // horizonzale Linien
                    rt.Style.GridLines.Horz = LineDef.Default;
                }

                rt.Style.TextAlignHorz = AlignHorzEnum.Center;
                rt.Style.Font = FontStandard;
                rt.Style.TextColor = Color.Black;
                rt.CellStyle.Padding.Left = "0.5mm";
                rt.CellStyle.Padding.Right = "0.5mm";
                if (tabelle.BreiteSpecified)
                {
                    // Breite festlegen
                    rt.Width = string.Format("{0}cm", tabelle.Breite);
                }

                // Spalteninfos sammeln
                var info = new List<SpaltenInfo>();

                bool exsitiertEinheitenzeile = false;

                // One SpaltenInfo per result column, so info[i] stays aligned with column i of
                // datenTab through the rest of the method.
                for (int i = 0; i < datenTab.Columns.Count; i++)
                {
                    var spalte = new SpaltenInfo();

                    // als Grundlage der Columns Name des Datatables verwenden
                    spalte.Name = datenTab.Columns[i].ColumnName;
                    // und das Format gemäß BerichtsXML ermitteln
                    var s = from t in tabelle.Zeile
                            where (from s2 in t.Spalte
                                   where s2.Name.ToUpper() == spalte.Name.ToUpper()
                                   select s2).Count() > 0
                            select (from s3 in t.Spalte
                                    where s3.Name.ToUpper() == spalte.Name.ToUpper()
                                    select s3).First();

                    if ((s != null) && (s.Count() > 0))
                    {
                        TypSpalte cs = s.First();

                        // Testen, ob Spalte noch sichtbar
                        if (!string.IsNullOrEmpty(cs.InvisibleKlasse)
                            && FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.IsInVisible(cs.InvisibleKlasse))
                        {
                            // Spalte entfernen
                            datenTab.Columns.Remove(datenTab.Columns[i]);
                            if (isVergleichsbericht)
                            {
                                verglDatenTab.Columns.Remove(verglDatenTab.Columns[i]);
                            }
                            i--;
                            continue;
                        }

                        #region Spalte befüllen
                        // Enum columns get a value-to-display-name dictionary from the report enum
                        // with the same name; that enum must exist, and its values must be unique
                        // because Dictionary.Add rejects duplicates.
                        if (cs.Enum != null && cs.Enum.Length > 0)
                        {
                            spalte.enumTyp = cs.Enum;
                            spalte.enumInSpalte = new Dictionary<int, string>();

                            var enums = (from e in bericht.Enum
                                         where e.Name == cs.Enum
                                         select e.Wertepaar);

                            foreach (Evdania.Viewer.Report.TypEnumWertepaar wertepaar in enums.First())
                            {
                                spalte.enumInSpalte.Add(wertepaar.Wert, wertepaar.DisplayName);
                            }
                        }

                        spalte.DisplayName = cs.DisplayName;
                        if (cs.Nachkommastellen > 0)
                        {
                            // Builds a format with the configured number of decimals: 2 gives
                            // "#,0.00", so 1234.5 is shown as 1,234.50 with current-culture
                            // separators; 0 or less gives "#,0".
                            spalte.Numberformat = "#,0." + string.Empty.PadRight(cs.Nachkommastellen, '0');
                        }
                        else
                        {
                            spalte.Numberformat = "#,0";
                        }
                        // Any column with a unit makes the table get a second header row for
                        // units.
                        if (cs.Unit != null)
                        {
                            spalte.Unit = cs.Unit;
                            exsitiertEinheitenzeile = true;
                        }
                        if (cs.BreiteSpecified)
                        {
                            // Invariant culture keeps the decimal point, so a width of 2.5 becomes
                            // "2.5cm" whatever the UI culture.
                            spalte.breite = cs.Breite.ToString(CultureInfo.InvariantCulture) + "cm";
                        }
                        spalte.aggregat = cs.Aggregat;
                        // Seeds each aggregate so the first value wins: maximum starts at
                        // double.MinValue, minimum at double.MaxValue, sum, average and count at
                        // 0. Any aggregate sets gruppenSummeVorhanden, which adds the aggregate
                        // rows at the end.
                        switch (spalte.aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                gruppenSummeVorhanden = true;
                                spalte.aggregatwert = 0;
                                break;
                            case TypAggregat.Maximum:
                                // physikalisches Min/Max verwenden
                                gruppenSummeVorhanden = true;
                                spalte.aggregatwert = double.MinValue;
                                break;
                            case TypAggregat.Minimum:
                                gruppenSummeVorhanden = true;
                                spalte.aggregatwert = double.MaxValue;
                                break;
                            case TypAggregat.Summe:
                                gruppenSummeVorhanden = true;
                                spalte.aggregatwert = 0;
                                break;
                            case TypAggregat.Anzahl:
                                gruppenSummeVorhanden = true;
                                spalte.aggregatwert = 0;
                                break;
                        }

                        // Applied only to double columns in TryConvertZelleninhalt, before
                        // formatting and before aggregation.
                        spalte.faktor = cs.Faktor;
                        #endregion

                        // Tolerance used when comparing this column between databases, resolved
                        // against the report's parameter-group tolerances.
                        spalte.toleranzVergleich = cs.GetToleranz(bericht.ParametergruppenToleranz);
                    }
                    else // (s.Count() > 0)
                    {
                        // Undefined columns use the result column name as heading and never
                        // aggregate.
                        spalte.DisplayName = spalte.Name;
                        spalte.aggregat = TypAggregat.Ohne;
                    }

                    // Type flags decide parsing and alignment: double is numeric with factor and
                    // format, long, int and short are integers, and every other type is shown as
                    // text.
                    spalte.isDouble = (datenTab.Columns[i].DataType == typeof(double));
                    spalte.isInteger = (datenTab.Columns[i].DataType == typeof(long)) ||
                                       (datenTab.Columns[i].DataType == typeof(int)) ||
                                       (datenTab.Columns[i].DataType == typeof(short));

                    info.Add(spalte);
                }

                // Runde2 Vergleichsbericht
                if (isVergleichsbericht)
                {
                    // Daten aus Vergleichsbericht in Liste einmaliger Datenzeilen übertragen
                    listVerglDaten = new List<DataRow>();
                    // Copies comparison rows into a list so matched rows can be removed one by
                    // one.
                    for (int verglZeile = 0; verglZeile < verglDatenTab.Rows.Count; verglZeile++)
                    {
                        DataRow dr = verglDatenTab.Rows[verglZeile];
                        listVerglDaten.Add(dr);
                    }
                }

                // Group state shared across all rows of this table, carried between calls of
                // CheckStartNeueGruppe by ref.
                bool neueGruppe = false;
                string prevGruppenValue = null;
                int itemsInGruppe = 0;

                // Daten pro Zeile aufbereiten
                for (int zeilenIndex = 0; zeilenIndex < datenTab.Rows.Count; zeilenIndex++)
                {
                    // Counted before the group check, so the first row has itemsInGruppe 1.
                    itemsInGruppe++;
                    DataRow row = datenTab.Rows[zeilenIndex];
                    // Without comparison each main row is written once, with group padding decided
                    // from the main data.
                    if (!isVergleichsbericht)
                    {
                        // Normal
                        // Prüfen, ob neue Gruppe beginnt (orignal-Daten prüfen !!)
                        neueGruppe = CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, datenTab, zeilenIndex,info, ref prevGruppenValue, row,ref itemsInGruppe);
                        // Zeile ausgeben
                        // ACHTUNG: zeile wird intern VERÄNDERT !!!
                        CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, row, false, null);
                    }
                    else
                    {
                        // Vergleich
                        DataRow rowOrig = null;
                        // With a key column the first comparison row with the same key text is
                        // taken and removed; without a key, or when the key index is out of range,
                        // the head of the list is paired positionally, so both queries must then
                        // return rows in the same order.
                        if (vglErgebnis && listVerglDaten != null && listVerglDaten.Count > 0)
                        {
                            // Index vorhanden: Zeile mit gleichem Schlüssel finden
                            currentItem = null;
                            if ((pKeyIndex > -1) && (pKeyIndex < row.ItemArray.Length))
                            {
                                currentItem = row.ItemArray[pKeyIndex].ToString();
                            }

                            if (currentItem == null)
                            {
                                rowOrig = listVerglDaten.First();
                                listVerglDaten.RemoveAt(0);
                            }
                            else
                            {
                                DataRow test = null;
                                for (int verglZeile = 0; verglZeile < listVerglDaten.Count; verglZeile++)
                                {
                                    test = listVerglDaten[verglZeile];

                                    if (pKeyIndex < test.ItemArray.Length && test.ItemArray[pKeyIndex].ToString().Equals(currentItem))
                                    {
                                        rowOrig = test;
                                        listVerglDaten.RemoveAt(verglZeile);
                                        break;
                                    }
                                }
                            }
                        }

                        // A main row counts as different when it has no counterpart or when any
                        // cell differs under the column's tolerance.
                        bool rowIsDifferent = false;
                        if (rowOrig == null)
                        {
                            // In Originaldaten nicht gefunden
                            rowIsDifferent = true;
                        }
                        else
                        {
                            // Daten vergleichen
                            bool isDifferent = false;
                            // varying column count protect
                            for (int counter = 0; counter < row.ItemArray.Length; counter++)
                            {
                                object wert = row.ItemArray[counter];
                                object wertOrig = null;
                                if (counter < rowOrig.ItemArray.Length)
                                {
                                    wertOrig = rowOrig.ItemArray[counter];
                                }

                                // wertOrig is null only when the comparison row has fewer columns;
                                // DBNull values are not null and go through the tolerance
                                // comparison.
                                if (wertOrig == null)
                                {
                                    isDifferent = true;
                                }
                                else
                                {
                                    // Tatsächliche und erwartete Ausgabezeile sind verschieden
                                    isDifferent = !WertEqualsWertVergleich(wert, wertOrig, info[counter]);
                                }

                                // Once one cell differs the row stays marked different; later
                                // equal cells do not clear it.
                                if (!rowIsDifferent)
                                {
                                    rowIsDifferent = isDifferent;
                                }
                            }
                        }

                        // Group boundaries are computed from the main row before any rows are
                        // written.
                        neueGruppe = CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, datenTab, zeilenIndex,info, ref prevGruppenValue, row,ref itemsInGruppe);

                        // Alles writes every main row plus its counterpart; NurAbweichungenLang
                        // writes every main row and the counterpart only when they differ;
                        // NurAbweichungenKurz writes only differing rows, including main rows
                        // without a counterpart, followed by their counterpart.
                        switch (eDiffAnzeigeModus)
                        {
                            case EReportDiffAnzeigeModus.Alles:
                                // DS übernehmen
                                CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, row, false, null);
                                // Vergleichs-DS übernehmen
                                if (rowOrig != null)
                                {
                                    // erwartete Zeile in Zeilenhintergrundfarbe grau weiss ausgeben
                                    CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, rowOrig, true, row);
                                }
                                break;

                            case EReportDiffAnzeigeModus.NurAbweichungenLang:
                                // DS übernehmen
                                CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, row, false, null);
                                // Vergleichs-DS übernehmen
                                // erwartete Zeile in Zeilenhintergrundfarbe grau weiss ausgeben,
                                //   wenn nicht alle Werte gleich sind
                                if (rowIsDifferent && rowOrig != null)
                                {
                                    // erwartete Zeile in Zeilenhintergrundfarbe grau weiss ausgeben
                                    CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, rowOrig, true, row);
                                }
                                break;

                            case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                                if (rowIsDifferent)
                                {
                                    // DS übernehmen
                                    CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, row, false, null);
                                    // Vergleichs-DS übernehmen
                                    if (rowOrig != null)
                                    {
                                        // erwartete Zeile in Zeilenhintergrundfarbe grau weiss ausgeben
                                        CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, rowOrig, true, row);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }


                // Comparison rows left unmatched have no main counterpart; they are appended in
                // gray without bolding because no rowOrig is passed.
                if (vglErgebnis && (listVerglDaten != null))
                {
                    neueGruppe = false;
                    // verbliebene Zeilen aus Vergleichsbericht ausgeben
                    int verglZeilenIndex = 0;
                    while (listVerglDaten.Count > 0)
                    {
                        itemsInGruppe++;
                        DataRow row = listVerglDaten.First();
                        // Daten in Zeilenhintergrundfarbe grau weiss ausgeben
                        // Prüfen, ob neue Gruppe beginnt (orignal-Daten prüfen !!)
                        neueGruppe = CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, datenTab, verglZeilenIndex, info, ref prevGruppenValue, row, ref itemsInGruppe);
                        // Zeile ausgeben
                        // ACHTUNG: zeile wird intern VERÄNDERT !!!
                        CreateTabellenzeile(aktuellerAbschnitt, datenTab, ref zeile, rt, info, ref neueGruppe, row, true, null);
                        listVerglDaten.RemoveAt(0);
                        verglZeilenIndex++;
                    }
                }


                // Kopfzeile/Zwischensumme
                int kopfzeilen;
                // Two header rows when any column has a unit: names in row 0, bracketed units in
                // row 1.
                if (exsitiertEinheitenzeile)
                {
                    kopfzeilen = 2;
                }
                else
                {
                    kopfzeilen = 1;
                }

                // zweite Zeile in Kopfgruppe einfügen, wenn Einheiten existieren
                rt.Rows.Insert(0, kopfzeilen);
                rt.RowGroups[0, kopfzeilen].Header = TableHeaderEnum.All;
                rt.RowGroups[0, kopfzeilen].Style.TextColor = Color.Black;
                rt.RowGroups[0, kopfzeilen].Style.FontBold = true;
                rt.RowGroups[0, kopfzeilen].Style.BackColor = Color.LightGray;
                // untere Rahmenlinie für Kopfgruppe
                rt.Rows[kopfzeilen - 1].Style.GridLines.Bottom = LineDef.Default;
                // und ein kleiner Abstand danach
                rt.Rows[kopfzeilen - 1].CellStyle.Padding.Bottom = "1mm";
                // obere Rahmenlinie noch für erste Datenzeile
                rt.Rows[0].Style.GridLines.Top = LineDef.Default;

                for (int i = 0; i < datenTab.Columns.Count; i++)
                {
                    // Works because info is index-aligned with datenTab's columns after the
                    // hidden-column removal above.
                    rt.Cells[0, i].Text = info[i].DisplayName;
                    if (exsitiertEinheitenzeile)
                    {
                        // A unit "m" is shown as "[m]"; columns without a unit leave the unit row
                        // empty.
                        if (info[i].Unit != null)
                            rt.Cells[1, i].Text = "[" + info[i].Unit + "]";
                    }

                    // Breiten-Spezifikation eintragen
                    if (info[i].breite.Length > 0)
                    {
                        // Only columns with a width in the definition get a fixed width; the
                        // others keep automatic sizing.
                        rt.Cols[i].Width = info[i].breite;
                    }
                }

                // und Aggregatzeile, falls überhaupt nötig
                if (gruppenSummeVorhanden)
                {
                    // neue Zeile am Ende anlegen in Gruppe
                    int gruppenIndex = rt.Rows.Count;
                    for (int i = 0; i < datenTab.Columns.Count; i++)
                    {
                        if (info[i].aggregat != TypAggregat.Ohne)
                        {
                            string count = "";
                            switch (info[i].aggregat)
                            {
                                case TypAggregat.Durchschnitt:
                                    // Average divides the running sum by the number of converted
                                    // values: 2, 4 and 9 give 15 / 3 = 5.
                                    info[i].aggregatwert /= info[i].anzahl;
                                    count = Properties.Resources.AggregatDurchschnitt;
                                    break;
                                case TypAggregat.Anzahl:
                                    count = Properties.Resources.AggregatAnzahl;
                                    break;
                                case TypAggregat.Maximum:
                                    count = Properties.Resources.AggregatMaximum;
                                    break;
                                case TypAggregat.Minimum:
                                    count = Properties.Resources.AggregatMinimum;
                                    break;
                                case TypAggregat.Summe:
                                    count = Properties.Resources.AggregatSumme;
                                    break;
                            }
                            rt.Cells[gruppenIndex, i].Text = count;
                            if (info[i].aggregat == TypAggregat.Anzahl)
                            {
                                // Count shows how many values were converted for this column, not
                                // a numeric total.
                                rt.Cells[gruppenIndex + 1, i].Text = info[i].anzahl.ToString();
                            }
                            else
                            {
                                // Result uses the column's number format, so minimum, maximum, sum
                                // and average match the formatting of the data cells.
                                rt.Cells[gruppenIndex + 1, i].Text = info[i].aggregatwert.ToString(info[i].Numberformat);
                            }
                            bool iszahl = info[i].isDouble || info[i].isInteger;
                            rt.Cells[gruppenIndex + 1, i].Style.TextAlignHorz = iszahl ? AlignHorzEnum.Right : AlignHorzEnum.Left;
                        }

                    }
                    // The two aggregate rows form one group with yellow background and a bold top
                    // line; MinVectorsBefore asks for at least one row before the group on its
                    // page.
                    rt.RowGroups[gruppenIndex, 2].Footer = TableFooterEnum.None;
                    rt.RowGroups[gruppenIndex, 2].MinVectorsBefore = 1;
                    rt.RowGroups[gruppenIndex, 2].Style.TextColor = Color.Black;
                    rt.RowGroups[gruppenIndex, 2].Style.FontBold = true;
                    rt.RowGroups[gruppenIndex, 2].Style.BackColor = Color.LightYellow;
                    rt.RowGroups[gruppenIndex, 2].Style.GridLines.Top = LineDef.DefaultBold;
                }

                // zeile can be 0 even though the query had rows when the diff mode filtered
                // everything out; then a notice replaces the table and the result becomes false.
                if (zeile > 0)
                {
                    abschnitt.Children.Add(rt);
                }
                else
                {
                    // Hinweis: Tabelle ist leer
                    WriteTabelleHatKeineDaten(aktuellerAbschnitt, abschnitt, variablenname);
                    inhalteGefunden = false;
                }
            }

            return inhalteGefunden;
        }

        /// <summary>
        /// Decides whether the next row starts with extra top padding. That happens when the
        /// grouping column's formatted value changes or, without cell borders, when more than five
        /// rows passed since the last boundary. Without a grouping column, rows 6, 11, 16 and so on
        /// get padding, because the counter resets to 1 at each boundary.
        /// </summary>
        private bool CheckStartNeueGruppe(BerichtAbschnitt aktuellerAbschnitt,BerichtAbschnittTabelle tabelle, DataTable table, int idxRow, List<SpaltenInfo> info, ref string prevGruppenValue, DataRow row,ref int itemsInGruppe)
        {
            bool result = false;

            bool isNeuerGruppenWert = false;

            string gruppenWert = null;
            // Grouping only applies when a grouping column is configured and present in the
            // result.
            if (!string.IsNullOrEmpty(tabelle.SpezGruppierungSpalte))
            {
                if (table.Columns.Contains(tabelle.SpezGruppierungSpalte))
                {
                    // Spalte index bestimmen
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        if (table.Columns[i].ColumnName.Equals(tabelle.SpezGruppierungSpalte))
                        {
                            // Compared as formatted display text, so values that format
                            // identically count as the same group.
                            gruppenWert = TryConvertZelleninhalt(aktuellerAbschnitt,info, row, i, false);
                            break;
                        }
                    }

                    // The first row, or any row following an empty group value, only seeds the
                    // previous value, so it never starts a group itself.
                    if (string.IsNullOrEmpty(prevGruppenValue))
                    {
                        prevGruppenValue = gruppenWert;
                    }

                    if (gruppenWert != prevGruppenValue)
                    {
                        isNeuerGruppenWert = true;
                    }
                }
            }

            // A new group value replaces the remembered one so the following rows compare against
            // it.
            if (isNeuerGruppenWert)
            {
                // neuen Gruppenwert merken
                prevGruppenValue = gruppenWert;
                result = true;
            }
            else if (!tabelle.MitZellenRahmen && (itemsInGruppe > 5))
            {
                // ohne Zellenrahmen nach einigen Zeilen Abstand einfügen
                result = true;
            }

            // Reset to 1 because the row that triggers the boundary is the first of the new block.
            if (result)
                itemsInGruppe = 1;

            return result;
        }

        /// <summary>
        /// Writes the bold empty-table notice; the per-variable resource is used when a sub-table
        /// name is known, the general one otherwise.
        /// </summary>
        private static void WriteTabelleHatKeineDaten(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string variablenname)
        {
            var rt = new RenderText();

            if (string.IsNullOrEmpty(variablenname))
            {
                rt.Text = string.Format(Properties.Resources.TabelleIstLeer, aktuellerAbschnitt.Bezeichnung);
            }
            else
            {
                rt.Text = string.Format(Properties.Resources.TeilTabelleIstLeer, aktuellerAbschnitt.Bezeichnung, variablenname);
            }
            rt.Style.FontBold = true;
            abschnitt.Children.Add(rt);
        }

        /// <summary>
        /// Writes one data row at rowNum and advances it. Numbers are right-aligned, text left. A
        /// pending group boundary pads the row and is consumed here. Comparison rows get a gray
        /// background and bold cells wherever they differ from rowOrig.
        /// </summary>
        void CreateTabellenzeile(BerichtAbschnitt aktuellerAbschnitt, DataTable table, ref int rowNum, RenderTable rtab, List<SpaltenInfo> info, ref bool neueGruppe, DataRow row, bool sindVergleichsdaten, DataRow rowOrig)
        {
            for (int i = 0; i < table.Columns.Count; i++)
            {
                // Conversion also feeds the column aggregates unless the row is comparison data.
                string zellenInhalt = TryConvertZelleninhalt(aktuellerAbschnitt,info, row, i, sindVergleichsdaten);

                rtab.Cells[rowNum, i].Text = zellenInhalt;

                bool iszahl = info[i].isDouble || info[i].isInteger;
                rtab.Cells[rowNum, i].Style.TextAlignHorz = iszahl ? AlignHorzEnum.Right : AlignHorzEnum.Left;

                // The flag is cleared on the first column and passed back by ref, so only this row
                // gets the padding, not the gray counterpart written right after it.
                if (neueGruppe)
                {
                    rtab.Rows[rowNum].CellStyle.Padding.Top = "2mm";
                    neueGruppe = false;
                }

                if (sindVergleichsdaten)
                {
                    // Zeilenhintergrund
                    rtab.Cells[rowNum, i].Style.BackColor = Color.LightGray;
                    // Zeile in Fettdruck
                    bool isDifferent = false;
                    // Bolding is evaluated only when a main row is given; leftover comparison rows
                    // pass null and stay normal weight.
                    if (rowOrig != null)
                    {
                        object wert = row.ItemArray[i];
                        object wertOrig = null;
                        if (i < rowOrig.ItemArray.Length)
                        {
                            wertOrig = rowOrig.ItemArray[i];
                        }

                        if (wertOrig == null)
                        {
                            isDifferent = true;
                        }
                        else
                        {
                            // Tatsächliche und erwartete Ausgabezeile sind verschieden
                            isDifferent = !WertEqualsWertVergleich(wert, wertOrig, info[i]);
                        }
                    }
                    rtab.Cells[rowNum, i].Style.FontBold = isDifferent;
                }
            }

            rowNum++;
        }
        /// <summary>
        /// Turns one cell into display text by column kind: double cells are parsed, scaled by the
        /// factor, formatted and aggregated; enum cells are translated; integer cells are parsed
        /// and aggregated; all others use their text. Comparison values are never counted into
        /// aggregates or anzahl.
        /// </summary>
        string TryConvertZelleninhalt(BerichtAbschnitt aktuellerAbschnitt,List<SpaltenInfo> info, DataRow row, int col, bool isVergleichswert)
        {
            string s = "";
            if (info[col].isDouble)
            {
                double d;
                // The cell is round-tripped through text in the current culture; DBNull gives
                // empty text, fails to parse and is shown empty and not counted.
                if (double.TryParse(row[col].ToString(), out d))
                {
                    // Factor scales before formatting: 0.0025 with factor 1000 and "#,0.00" shows
                    // 2.50, and the aggregate also gets 2.5.
                    d *= info[col].faktor;
                    s = d.ToString(info[col].Numberformat);
                    if (!isVergleichswert)
                    {
                        switch (info[col].aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                info[col].aggregatwert += d;
                                break;
                            case TypAggregat.Maximum:
                                info[col].aggregatwert = Math.Max(info[col].aggregatwert, d);
                                break;
                            case TypAggregat.Minimum:
                                info[col].aggregatwert = Math.Min(info[col].aggregatwert, d);
                                break;
                            case TypAggregat.Summe:
                                info[col].aggregatwert += d;
                                break;
                            case TypAggregat.Anzahl:
                                break;
                        }
                        info[col].anzahl++;
                    }
                }
                else
                {
                    s = string.Empty;
                }
            }
            else if (info[col].enumInSpalte != null)
            {
                // Translation depends on the report enum: when it is set to always translate,
                // unknown values keep their raw text; otherwise the section's display mode chooses
                // between raw value, display name, or "3 - Open" style value plus name.
                var enums = (from e in bericht.Enum
                             where e.Name == info[col].enumTyp
                             select e.ImmerUebersetzen);
                if (enums.First())
                {
                    TryTranslateEnum(info[col].enumInSpalte, row[col].ToString(), out s);
                }
                else
                {
                    if (aktuellerAbschnitt.EnumDisplayMode != BerichtAbschnittEnumDisplayMode.NurWert)
                    {
                        var buff = "";
                        if (aktuellerAbschnitt.EnumDisplayMode == BerichtAbschnittEnumDisplayMode.WertMitDisplayName)
                        {
                            buff = row[col] + " - ";
                        }
                        // If translation fails the raw value stays in s without the prefix,
                        // because TryTranslateEnum returns the input through its out parameter.
                        if (TryTranslateEnum(info[col].enumInSpalte, row[col].ToString(), out s))
                        {
                            s = buff + s;
                        }
                    }
                    else
                    {
                        s = row[col].ToString();
                        // In this branch anzahl is incremented once, below.
                    }
                }
                if (!isVergleichswert)
                {
                    info[col].anzahl++;
                }
            }
            else if (info[col].isInteger)
            {
                int i;
                if (int.TryParse(row[col].ToString(), out i))
                {
                    // Integers are shown without grouping separators and without applying the
                    // factor.
                    s = i.ToString();
                    if (!isVergleichswert)
                    {
                        switch (info[col].aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                info[col].aggregatwert += i;
                                break;
                            case TypAggregat.Maximum:
                                info[col].aggregatwert = Math.Max(info[col].aggregatwert, i);
                                break;
                            case TypAggregat.Minimum:
                                info[col].aggregatwert = Math.Min(info[col].aggregatwert, i);
                                break;
                            case TypAggregat.Summe:
                                info[col].aggregatwert += i;
                                break;
                            case TypAggregat.Anzahl:
                                break;
                        }
                        info[col].anzahl++;
                    }
                }
                else
                {
                    s = string.Empty;
                }
            }
            else
            {
                // Text and other column types are shown as their string form and counted for the
                // Anzahl aggregate.
                s = row[col].ToString();
                if (!isVergleichswert)
                {
                    info[col].anzahl++;
                }
            }
            return s;
        }

        /// <summary>
        /// Axis caption from display name plus unit in brackets: "Level" with unit "m" gives "Level
        /// [m]"; a missing axis gives an empty caption.
        /// </summary>
        string Achsenbeschriftung(TypDiagrammAchse achse)
        {
            string result = "";
            if (achse != null)
            {
                result = achse.DisplayName;
                if (achse.Unit != null)
                {
                    result += string.Format(" [{0}]", achse.Unit);
                }
            }
            return result;
        }

        /// <summary>
        /// Renders a chart section. It collects the variables (the report's own list for this
        /// section or the predefined ones), and for each variable fetches constants, loads up to
        /// two queries, picks the chart type, computes ranges, cumulates volumes and adds reference
        /// lines. It then draws all charts, optionally on a common scale, and returns true whenever
        /// variables existed, even if no chart had data.
        /// </summary>
        bool CreateDiagramm(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
        {
            // Holt das nächste Diagramm

            // Welcher Ganglinien-Typ ?
            var diag = aktuellerAbschnitt.Item as TypGanglinie;

            TypDiagrammAchse xAchse = diag.XAchse;
            TypDiagrammAchse yAchse = diag.YAchse;

            // Variablen
            var tableVar = new DataTable();

            // DisplayName
            string displayName = diag.DisplayName;

            // With the report's own list, only entries whose section name equals this section's
            // Name become variables, in a single "Name" column; a missing list leaves the table
            // empty and produces the no-diagrams notice.
            if (bericht.MitEigenerGanglinienliste)
            {
                // eigene Ganglinienliste verwenden
                // tableVar NICHT verwenden

                // Spalte "Name"
                if (bericht.ListeEigeneGanglinien != null)
                {
                    var col = new DataColumn();
                    col.DataType = Type.GetType("System.String");
                    col.ColumnName = "Name";
                    tableVar.Columns.Add(col);

                    foreach (TypDiagrammausgabe ganglinie in bericht.ListeEigeneGanglinien)
                    {
                        if (ganglinie.Abschnittsname.Equals(aktuellerAbschnitt.Name))
                        {
                            var row = tableVar.NewRow();
                            row["Name"] = ganglinie.Name;
                            tableVar.Rows.Add(row);
                        }
                    }
                }
            }
            else
            {
                tableVar =
                    Bericht.GetVordefinierteVariablen(diag, db);

                // A null variable table returns false without any notice text.
                if (tableVar == null)
                    return false;
            }

            // Stati für Chartinformation
            var listeDiagramme = new List<Diagramm>();
            // Largest Y span and largest numeric X span across all charts, used afterwards so
            // common scaling shows every chart with the same extent.
            double maxUeberall = double.MinValue;
            double maxUeberallX = double.MinValue;

            if (tableVar.Rows.Count < 1)
            {
                var rt = new RenderText();
                rt.Text = string.Format(Properties.Resources.KeineDiagramme, aktuellerAbschnitt.Bezeichnung);
                rt.Style.FontBold = true;
                abschnitt.Children.Add(rt);
                return false;
            }

            // für jede Variable des Abschnitts ein eigenes Chartblatt ausgeben
            foreach (DataRow varRow in tableVar.Rows)
            {
                List<Konstante> listeKonstanten = new List<Konstante>();
                // Konstanten holen
                if (diag.Konstante.Count > 0)
                {
                    foreach (TypGanglinieKonstante konstante in diag.Konstante)
                    {
                        // Each constant query gets the current variable name quote-escaped for @1
                        // and must return a double, since the result is unboxed as double; a null
                        // result skips the constant.
                        string konstAbfrage = konstante.Abfrage.Replace("@1", SqlText(varRow[0].ToString()));
                        object konstResult = db.ReadSingleValue(konstAbfrage);
                        if (konstResult != null)
                        {
                            var konst = new Konstante();
                            konst.Bezeichnung = konstante.Bezeichnung;
                            konst.wert = (double)konstResult;
                            konst.linieZeichnen = konstante.LinieZeichnen;
                            listeKonstanten.Add(konst);

                            // Ausgabe
                            string s = "";
                            if (konstResult is double)
                            {
                                string formatumewandlung;
                                if (konstante.Nachkommastellen > 0)
                                {
                                    formatumewandlung = "#,0." + string.Empty.PadRight(konstante.Nachkommastellen, '0');
                                }
                                else
                                {
                                    formatumewandlung = "#,0";
                                }
                                s = ((double)konstResult).ToString(formatumewandlung);
                            }
                            else
                            {
                                s = konstResult.ToString();
                            }

                            // Text shown above the chart, for example "Max: 12.50 m" with two
                            // decimals and unit m.
                            s = konstante.Bezeichnung + ": " + s;
                            if ((konstante.Unit != null) && (konstante.Unit.Length > 0))
                            {
                                s = s + " " + konstante.Unit;
                            }
                            konst.ausgabe = s;
                        }
                    }
                }

                #region Chartinformation erstellen

                // Chart without header and footer, legend at the top, white background, axis
                // captions from the report axes.
                var chart = new C1Chart
                                {
                                    Header = {Visible = false},
                                    Footer = {Visible = false},
                                    BackColor = Color.White,
                                    Legend =
                                        {
                                            Visible = true,
                                            Compass = CompassEnum.North
                                        }
                                };
                chart.ChartArea.AxisX.Text = Achsenbeschriftung(xAchse);
                chart.ChartArea.AxisY.Text = Achsenbeschriftung(yAchse);

                // The default series list is cleared so only series added by HoleDatenGanglinien
                // appear.
                ChartDataSeriesCollection dsc = chart.ChartGroups[0].ChartData.SeriesList;
                dsc.Clear();
                chart.Font = FontStandard;

                // DataSet mit Daten füllen
                var ds = new DataSet();
                // Series bind to tables in this DataSet through "table.column" data fields, so the
                // tables must be added to this same DataSet.
                chart.DataSource = ds;

                string abfrage = aktuellerAbschnitt.Abfrage;
                // The first query uses table names T1 and TVgl1; the second uses T2 and TVgl2, so
                // both can live in one DataSet.
                bool inhalteGefunden = HoleDatenGanglinien(diag, displayName, listeDiagramme, varRow, listeKonstanten,
                                     ref chart, dsc, abfrage, ds, 1);

                if (inhalteGefunden)
                {

                    try
                    {
                        // The optional second query is drawn into the same chart; its errors are
                        // logged and ignored so the first series still appears.
                        if (aktuellerAbschnitt.Abfrage2 != null)
                        {
                            string abfrage2 = aktuellerAbschnitt.Abfrage2;

                            HoleDatenGanglinien(diag, displayName, listeDiagramme, varRow, listeKonstanten,
                                     ref chart, dsc, abfrage2, ds, 2);

                        }
                    }
                    catch (Exception ex)
                    {
                        Evdania.IO.Logger.Log.Message(ex);
                    }

                    // XY plot is the default; a chart-type query returning an integer can switch
                    // to a step chart through the value mapping, and any unmapped value or failure
                    // keeps the XY plot.
                    chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                    if (diag.SqlChartType != null)
                    {
                        if (diag.SqlChartType.SQL != null)
                        {

                            try
                            {
                                string abfrage2 = diag.SqlChartType.SQL;

                                abfrage2 = abfrage2.Replace("@1", SqlText(varRow[0].ToString()));

                            object result = db.ReadSingleValue(abfrage2);
                            int counter = -1;
                            if (result != null && int.TryParse(result.ToString(), out counter))
                            {
                                var chartType = "";
                                foreach (TypDictionaryValueChartTypeWertezuordnung zuordnung in diag.SqlChartType.DictionaryValueChartType)
                                {
                                    if (counter.Equals(zuordnung.Value))
                                    {
                                        chartType = zuordnung.ChartType.ToString();
                                        break;
                                    }
                                }

                                switch (chartType)
                                {
                                    case "Step":
                                        chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
                                        break;
                                    case "Double":
                                        chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                                        break;
                                    default:
                                        chart.ChartGroups[0].ChartType = Chart2DTypeEnum.XYPlot;
                                        break;
                                }
                            }
                            }
                            catch (Exception ex)
                            {
                                Evdania.IO.Logger.Log.Message(ex);
                            }
                        }
                    }
                    // Ranges are computed over every table in the DataSet, main and comparison
                    // alike. Column 1 holds X and column 0 holds Y, matching the series bindings.
                    if (ds.Tables.Count >= 1)
                    {
                        bool isDouble = false;
                        bool isProfile = false;
                        // Double and profile-width X axes are numeric; every other axis type is
                        // read as DateTime, and the casts below require that type in column 1.
                        if (xAchse.Typ.ToString().Equals("Double"))
                        {
                            isDouble = true;
                        }
                        if (xAchse.Typ.ToString().Equals("Profilbreite"))
                        {
                            isDouble = true;
                            isProfile = true;
                        }

                        object minX;
                        object maxX;

                        if (isDouble)
                        {
                            // Seeded from the first row of the first table, so that table must
                            // have at least one row; the chart is only built when the main query
                            // returned rows.
                            double minXWert = (double)ds.Tables[0].Rows[0][1];
                            double maxXWert = minXWert;
                            foreach (DataTable dt in ds.Tables)
                            {
                                foreach (DataRow row in dt.Rows)
                                {
                                    var d = (double)row[1];
                                    if (d > maxXWert) maxXWert = d;
                                    if (d < minXWert) minXWert = d;
                                }
                            }

                            // Wert in Double
                            maxUeberallX = Math.Max(maxUeberallX, maxXWert - minXWert);

                            minX = minXWert;
                            maxX = maxXWert;
                        }
                        else
                        {
                            // Wert in Datetime
                            var dMin = (DateTime)ds.Tables[0].Rows[0][1];
                            var dMax = dMin;

                            foreach (DataTable dt in ds.Tables)
                            {
                                foreach (DataRow row in dt.Rows)
                                {
                                    var d = (DateTime)row[1];
                                    if (d > dMax) dMax = d;
                                    if (d < dMin) dMin = d;
                                }
                            }

                            TimeSpan span = dMax - dMin;
                            // Rain charts extend the end by one average time step so the last bar
                            // has width: 5 rows spanning 4 hours add 1 hour; a single row adds its
                            // span, which is zero.
                            if ((yAchse != null) && (yAchse.Typ.ToString() == "Rain"))
                            {
                                // X-spitzer
                                var tickDiff = (ds.Tables[0].Rows.Count < 2) ?
                                    span.Ticks : span.Ticks / (ds.Tables[0].Rows.Count - 1);
                                dMax = dMax.AddTicks(tickDiff);
                                span = dMax - dMin;
                            }

                            minX = dMin;
                            maxX = dMax;

                            // Spans of two full days or more use long date labels; shorter spans
                            // use the month-style format.
                            if (span.Days > 1)
                            {
                                chart.ChartArea.AxisX.AnnoFormat = FormatEnum.DateLong;
                            }
                            else
                            {
                                chart.ChartArea.AxisX.AnnoFormat = FormatEnum.DateMMM;
                            }
                        }

                        // Brutto undkumulativ --> kumulativ
                        bool vol = false;
                        bool secondvol = false;
                        // Y axes whose type starts with Volumen are plotted as running totals; a
                        // type ending in Sekunde tells the helper to treat the values as
                        // per-second rates.
                        if (yAchse != null && yAchse.Typ.ToString().StartsWith("Volumen"))
                        {
                            vol = true;
                            if (yAchse.Typ.ToString().EndsWith("Sekunde"))
                            {
                                secondvol = true;
                            }
                        }
                        DataRow prevRow = null;
                        double prevTimeBase = 0;
                        double runningVol = 0;
                        double maxOrdinate = double.MinValue;
                        double minOrdinate = double.MaxValue;
                        foreach (DataTable dt in ds.Tables)
                        {
                            foreach (DataRow row in dt.Rows)
                            {
                                // Column 0 is overwritten with the running total after its raw
                                // value is saved in prevTimeBase, so the helper receives the
                                // previous raw value even though the previous row already holds a
                                // total; the first row becomes 0.
                                if (vol)
                                {
                                    if (prevRow != null)
                                    {
                                        runningVol = HelperClass.KumuliereZeitschrittwerte(secondvol, runningVol, prevRow, prevTimeBase, row, true);
                                    }
                                    prevTimeBase = (double)row[0];
                                    row[0] = runningVol;
                                    prevRow = row;
                                }
                                // Y range ignores DBNull cells and, for volume charts, uses the
                                // cumulated values.
                                if (row[0] != DBNull.Value)
                                {
                                    if (maxOrdinate < (double)row[0])
                                        maxOrdinate = (double)row[0];
                                    if (minOrdinate > (double)row[0])
                                        minOrdinate = (double)row[0];
                                }
                            }
                        }

                        // Rain is drawn as hanging step bars: a closing row with value 0 at maxX
                        // ends the last bar, the Y axis is reversed, a black zero line spans the X
                        // range, and the axis top is 10% above the largest value, so a maximum of
                        // 20 gives 22.
                        if (yAchse != null && yAchse.Typ.ToString() == "Rain")
                        {
                            // Heck-Balken "abschliessen" auf y-Wert 0
                            foreach (DataTable dt in ds.Tables)
                            {
                                var row = dt.NewRow();
                                row[0] = 0d;
                                row[1] = maxX;
                                dt.Rows.Add(row);
                            }
                            chart.ChartGroups[0].ChartType = Chart2DTypeEnum.Step;
                            chart.ChartArea.AxisY.Reversed = true;

                            // Nulllinie

                            ChartDataSeries nulllinie = dsc.AddNewSeries();
                            nulllinie.SymbolStyle.Shape = SymbolShapeEnum.None;
                            nulllinie.LineStyle.Pattern = LinePatternEnum.Solid;
                            nulllinie.LineStyle.Color = Color.Black;
                            nulllinie.LineStyle.Thickness = 1;
                            nulllinie.X.Add(minX);
                            nulllinie.X.Add(maxX);
                            nulllinie.Y.Add(0);
                            nulllinie.Y.Add(0);
                            nulllinie.LegendEntry = false;

                            chart.ChartArea.AxisY.Max = maxOrdinate * 1.1;
                        }
                        // Konstanten
                        foreach (Konstante konstante in listeKonstanten)
                        {
                            if (konstante.linieZeichnen)
                            {
                                ChartDataSeries nulllinie = dsc.AddNewSeries();
                                nulllinie.SymbolStyle.Shape = SymbolShapeEnum.None;
                                nulllinie.X.Add(minX);
                                nulllinie.X.Add(maxX);
                                nulllinie.Y.Add(konstante.wert);
                                nulllinie.Y.Add(konstante.wert);
                                nulllinie.Label = konstante.Bezeichnung;

                                maxOrdinate = Math.Max(maxOrdinate, konstante.wert);
                                minOrdinate = Math.Min(minOrdinate, konstante.wert);
                            }
                        }

                        // globales maximum u. minimum
                        maxUeberall = Math.Max(maxUeberall, maxOrdinate - minOrdinate);

                        Diagramm information;
                        // Only numeric X axes store an X range; for time axes minX and maxX stay 0
                        // and the X axis is left to the chart.
                        if (isDouble)
                        {
                            information = new Diagramm(varRow[0].ToString(), chart, listeKonstanten,
                                                minOrdinate, maxOrdinate, (double)minX, (double)maxX);
                        }
                        else
                        {
                            information = new Diagramm(varRow[0].ToString(), chart, listeKonstanten,
                                                minOrdinate, maxOrdinate);
                        }
                        information.istProfil = isProfile;
                        listeDiagramme.Add(information);
                    }

                }

                #endregion
            }
            #region Diagramme zeichnen
            // Hier Diagramme zeichnen; komplettes maximum u. minimum von oben verwenden
            foreach (Diagramm diagramm in listeDiagramme)
            {
                // Entries without a chart come from variables whose main query returned no rows
                // and are skipped.
                if (diagramm.chart != null)
                {
                    var raCh = new RenderArea();
                    // Constants text and chart image stay together on one page.
                    raCh.SplitVertBehavior = SplitBehaviorEnum.Never;
                    raCh.Style.Font = FontStandard;

                    // aktuelle Konstanten
                    if (diag.Konstante.Count > 0)
                    {
                        foreach (Konstante konstante in diagramm.listeKonstanten)
                        {
                            var rt = new RenderText();
                            rt.Style.TextAlignHorz = AlignHorzEnum.Right;
                            rt.Text = konstante.ausgabe;
                            raCh.Children.Add(rt);
                        }
                    }

                    // Common scaling gives every chart the same Y extent starting at its own
                    // minimum: with spans 2..10 and 5..7 the global span is 8, so the second axis
                    // runs from 5 to 13.5. Numeric X axes get the widest X span with 0.2 margin on
                    // each side.
                    if (bericht.GemeinsameSkalierung)
                    {
                        diagramm.chart.ChartArea.AxisY.Min = diagramm.minY;
                        diagramm.chart.ChartArea.AxisY.Max = (diagramm.minY + maxUeberall) + 0.5;
                        // maxUeberallX still at double.MinValue means no chart had a numeric X
                        // axis, so X axes keep their own ranges.
                        if (!double.Equals(maxUeberallX,double.MinValue))
                        {
                            diagramm.chart.ChartArea.AxisX.Min = diagramm.minX - 0.2;
                            diagramm.chart.ChartArea.AxisX.Max = (diagramm.minX + maxUeberallX) + 0.2;
                        }
                    }
                    // Profile charts are rendered square so widths and elevations are not
                    // distorted; other charts use a wide 640 by 350 size.
                    Size size;
                    if(diagramm.istProfil)
                        size = new Size(640, 640);
                    else
                        size = new Size(640, 350);
                    // The chart is rendered to a metafile so it stays vector-based in the
                    // document.
                    var ri = new RenderImage(diagramm.chart.GetImage(System.Drawing.Imaging.ImageFormat.Emf,size));
                    ri.Style.Spacing.Bottom = "10mm";

                     // Each chart gets an outline entry named after its variable beneath the
                     // section's outline node.
                     outline.Children.Add(diagramm.title, ri);
                    raCh.Children.Add(ri);
                    abschnitt.Children.Add(raCh);
                }
            }
            #endregion

            return (tableVar.Rows.Count > 0);
        }

        /// <summary>
        /// Loads main and, in comparison mode, comparison data for one query and adds a series for
        /// each to the chart. An empty main result adds a placeholder entry with a null chart and
        /// returns false, and no comparison series is added even if comparison rows exist. The
        /// comparison series binds using the main table's column names, so both results need the
        /// same names.
        /// </summary>
        bool HoleDatenGanglinien(TypGanglinie ganglinie, string header, List<Diagramm> listeDiagramme, DataRow varRow, List<Konstante> listeKonstanten,
            ref C1Chart chart, ChartDataSeriesCollection dsc, string abfrage, DataSet dataset, int counterAbfrage)
        {
            bool result = false;
            // Names differ per query number so a second query can share the DataSet; adding two
            // tables with the same name to one DataSet fails.
            string tabName = "T" + counterAbfrage;
            string tabNameVgl = "TVgl" + counterAbfrage;
            DataTable datenTab = HoleDatenEinerGanglinie(ganglinie, varRow, abfrage, db, tabName);

            DataTable datenTabVgl = null;
            bool hatVgl = false;
            if (isVergleichsbericht)
            {
                datenTabVgl = HoleDatenEinerGanglinie(ganglinie, varRow, abfrage, dbVergleich, tabNameVgl);
                if ((datenTabVgl != null) && (datenTabVgl.Rows.Count > 0))
                {
                    hatVgl = true;
                }
            }


            if (datenTab.Rows.Count < 1)
            {
                listeDiagramme.Add(new Diagramm(varRow[0].ToString(), null, listeKonstanten,
                                   0, 0));
                result = false;
            }
            else
            {
                result = true;
            }

            if (result)
            {
                // Datensätze hinzufügen
                ChartDataSeries ds = dsc.AddNewSeries();

                dataset.Tables.Add(datenTab);
                // Legend shows "header - variable", with " (2)" appended for the second query; the
                // comparison series is labelled with the comparison database name.
                ds.Label = header + " - " + varRow[0].ToString();
                if (counterAbfrage > 1)
                {
                    ds.Label = ds.Label + " (" + counterAbfrage + ")";
                }
                ds.LegendEntry = true;
                ds.DataLabel.Visible = false;
                ds.SymbolStyle.Size = 0;
                ds.SymbolStyle.Shape = SymbolShapeEnum.None;
                // Column 1 is plotted on X and column 0 on Y, the order every query and extension
                // table must follow.
                ds.X.DataField = tabName + "." + datenTab.Columns[1].ColumnName;
                ds.Y.DataField = tabName + "." + datenTab.Columns[0].ColumnName;

                if (hatVgl)
                {
                    ChartDataSeries dsv = dsc.AddNewSeries();
                    dataset.Tables.Add(datenTabVgl);
                    dsv.Label = dbVergleich.Basename;
                    if (counterAbfrage > 1)
                    {
                        dsv.Label = dsv.Label + " (" + counterAbfrage + ")";
                    }
                    dsv.LegendEntry = true;
                    dsv.DataLabel.Visible = false;
                    dsv.SymbolStyle.Size = 0;
                    dsv.SymbolStyle.Shape = SymbolShapeEnum.None;
                    dsv.X.DataField = tabNameVgl + "." + datenTab.Columns[1].ColumnName;
                    dsv.Y.DataField = tabNameVgl + "." + datenTab.Columns[0].ColumnName;
                }

            }
            return result;
        }

        DataTable HoleDatenEinerGanglinie(TypGanglinie ganglinie, DataRow varRow, string abfrage, DirectDatabase database, string tabellenname)
        {
            DataTable datenTab = new DataTable();
            if (ganglinie.Assembly != null)
            {
                // Extraklasse
                var ext = ExtraFabrik.GetInterface<IExtras>(ganglinie.Assembly, ganglinie.Klasse);
                DateTime? uGW = null;
                DateTime? oGW = null;
                // The optional simulation-period query must return a row whose first two columns
                // are DateTime values, used as lower and upper bounds for the extension class.
                if (ganglinie.NurSimulationszeitraum != null)
                {
                    // Simulationsbeginn, -Ende holen
                    var reader = database.ReadSelect(ganglinie.NurSimulationszeitraum);
                    reader.Read();
                    uGW = (DateTime)reader[0];
                    oGW = (DateTime)reader[1];
                    reader.Close();
                }

                // Extra-Klasse liefert Tabelle für Auswertung
                datenTab = ext.GetTable(database, varRow[0].ToString(), uGW, oGW);
                // Table name is set after the extension returns so the series bindings find it
                // under the expected name.
                datenTab.TableName = tabellenname;
            }
            else
            {
                abfrage = abfrage.Replace("@1", SqlText(varRow[0].ToString()));

                var reader = database.ReadSelect(abfrage);
                datenTab = new DataTable();
                datenTab.TableName = tabellenname;
                datenTab.Load(reader);
                reader.Close();

                // bei Profileinträgen die Daten symmetrieren
                if (ganglinie.XAchse.Typ.ToString().Equals("Profilbreite"))
                {
                    // neue Tabelle verwenden
                    DataTable pT = new DataTable();
                    pT.Columns.Add(new DataColumn(datenTab.Columns[0].ColumnName,
                                                  datenTab.Columns[0].DataType));
                    pT.Columns.Add(new DataColumn(datenTab.Columns[1].ColumnName,
                                                  datenTab.Columns[1].DataType));
                    pT.TableName = datenTab.TableName;

                    double maxWidth = double.MinValue;
                    double maxEle = double.MinValue;
                    double minWidth = double.MaxValue;
                    double minEle = double.MaxValue;

                    // Maximum u. Minimum holen
                    foreach (DataRow row in datenTab.Rows)
                    {
                        // Y-Werte
                        if (row[1] != DBNull.Value)
                        {
                            var val = (double)row[1];
                            if (val > maxWidth)
                                maxWidth = val;
                            if (val < minWidth)
                                minWidth = val;
                        }

                        // X-Werte
                        if (row[0] != DBNull.Value)
                        {
                            var val = (double)row[0];
                            if (val > maxEle)
                                maxEle = val;
                            if (val < minEle)
                                minEle = val;
                        }
                    }
                    // Centre of the outline: widths from 0 to 10 give 5, so a row with width 4
                    // becomes points at 3 and 7.
                    double maxMod = (maxWidth - minWidth) / 2;
                    int countRow = datenTab.Rows.Count;
                    // With more than two rows, when the last two rows are (0, 0) and (0, maxWidth)
                    // their widths are swapped, so the maximum-width row comes before the
                    // zero-width one.
                    if (countRow > 2)
                    {
                        // Werte blockweise tauschen

                        double wert1C;
                        double wert2C;
                        double wert1B;
                        double wert2B;

                        // die beiden letzten Zeilen
                        wert1C = (double)datenTab.Rows[countRow - 2][1];
                        wert2C = (double)datenTab.Rows[countRow - 1][1];

                        wert1B = (double)datenTab.Rows[countRow - 2][0];
                        wert2B = (double)datenTab.Rows[countRow - 1][0];
                        if (wert1C == 0 && wert1B == 0 && wert2C == maxWidth && wert2B == 0)
                        {
                            datenTab.Rows[countRow - 2][1] = wert2C;
                            datenTab.Rows[countRow - 1][1] = wert1C;
                        }
                    }
                    // First pass in original order forms the left side; every width must be
                    // non-null here because each is unboxed as double.
                    foreach (DataRow row in datenTab.Rows)
                    {
                        // Datensatz im Output speichern
                        DataRow sRow = pT.NewRow();
                        sRow[0] = row[0];
                        var xValue = (double)row[1];
                        sRow[1] = (maxMod - xValue / 2);
                        pT.Rows.Add(sRow);
                    }

                    // Symmetrie erzeugen
                    for (int i = countRow - 1; i >= 0; i--)
                    {
                        DataRow row = datenTab.Rows[i];
                        DataRow sRow = pT.NewRow();
                        sRow[0] = row[0];
                        var xValue = (double)row[1];
                        sRow[1] = (maxMod + xValue / 2);
                        pT.Rows.Add(sRow);
                    }

                    // Tabelle übernehmen
                    datenTab = pT;
                }
            }


            return datenTab;
        }

        /// <summary>
        /// Applies the configured text emphasis to a render object; the two background-colour
        /// options change nothing here.
        /// </summary>
        void SetAuszeichnung(RenderObject rt, TypAuszeichnung auszeichnung)
        {
            switch (auszeichnung)
            {
                case TypAuszeichnung.Fett:
                    rt.Style.FontBold = true;
                    break;
                case TypAuszeichnung.Kursiv:
                    rt.Style.FontItalic = true;
                    break;
                case TypAuszeichnung.Unterstrichen:
                    rt.Style.FontUnderline = true;
                    break;
                case TypAuszeichnung.FettKursiv:
                    rt.Style.FontBold = true;
                    rt.Style.FontItalic = true;
                    break;
                case TypAuszeichnung.FettUnterstrichen:
                    rt.Style.FontBold = true;
                    rt.Style.FontUnderline = true;
                    break;
                case TypAuszeichnung.Hintergrundfarbe:
                    break;
                case TypAuszeichnung.HintergrundfarbeFett:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Renders a line-item section: each definition row becomes an inline row with label, value
        /// table or tables and trailing text. A row whose content cannot be produced is dropped
        /// entirely, label included. Always returns true, so such a section is printed even when
        /// every row was dropped.
        /// </summary>
        bool CreateZeilen(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt)
        {
            // holt die nächste zeilenweise
            var zeilenweise = aktuellerAbschnitt.Item as BerichtAbschnittZeilenweise;
            foreach (TypZeile aktuelleZeile in zeilenweise.Zeile)
            {
                var zeile = new RenderArea();
                zeile.Stacking = StackingRulesEnum.InlineLeftToRight;
                zeile.Style.Font = FontStandard;
                zeile.Style.Padding.Bottom = "1mm";
                if (aktuelleZeile.Abstand != null)
                {
                    zeile.Style.Spacing.Top = aktuelleZeile.Abstand;
                }

                if (aktuelleZeile.Beschriftung != null)
                {
                    var beschriftung = new RenderText();
                    beschriftung.Text = aktuelleZeile.Beschriftung.Text;
                    // Label width precedence: the row's own width, then the section default, then
                    // automatic.
                    if (aktuelleZeile.Beschriftung.Breite != null)
                    {
                        beschriftung.Width = aktuelleZeile.Beschriftung.Breite;
                    }
                    else
                    {
                        if (zeilenweise.BreiteBeschriftung != null)
                        {
                            beschriftung.Width = zeilenweise.BreiteBeschriftung;
                        }
                        else
                        {
                            beschriftung.Width = Unit.Auto;
                        }
                    }
                    if (aktuelleZeile.Format == TypZeileFormat.Ueberschrift)
                    {
                        beschriftung.Style.FontBold = true;
                    }
                    SetAuszeichnung(beschriftung, aktuelleZeile.Beschriftung.Auszeichnung);

                    zeile.Children.Add(beschriftung);
                }
                bool ok = true;
                if (aktuelleZeile.Inhalt != null)
                {
                    if (aktuelleZeile.Inhalt.Abfrage != null)
                    {
                        // Value tables are added inside CreateZeileninhalt; a false result
                        // discards the whole row, including tables already added to it.
                        ok = CreateZeileninhalt(aktuelleZeile, aktuellerAbschnitt, zeilenweise, ref zeile);
                        if (!ok)
                            continue;
                    }
                }
                // hinterer Text
                if (aktuelleZeile.TextHinten != null)
                {
                    if (aktuelleZeile.TextHinten.Text != null)
                    {
                        // ok can only be true here, because a false result has already skipped the
                        // row.
                        if (ok)
                        {
                            var textHinten = new RenderText();
                            textHinten.Text = aktuelleZeile.TextHinten.Text;
                            textHinten.Width = Unit.Auto;
                            if (aktuelleZeile.Format == TypZeileFormat.Ueberschrift)
                            {
                                textHinten.Style.FontBold = true;
                            }
                            SetAuszeichnung(textHinten, aktuelleZeile.TextHinten.Auszeichnung);

                            zeile.Children.Add(textHinten);
                        }
                    }
                }

                abschnitt.Children.Add(zeile);
            }
            return true;
        }

        /// <summary>
        /// Builds one small table per value of a line item, holding prefix text, the formatted
        /// value with unit, and in comparison mode the comparison value shaded gray. Returns false
        /// when the item is hidden in the main mode, when no values were found, or when any value
        /// is null or DBNull, which makes the caller drop the row.
        /// </summary>
        bool CreateZeileninhalt(TypZeile aktuelleZeile, BerichtAbschnitt aktuellerAbschnitt, BerichtAbschnittZeilenweise zeilenweise, ref RenderArea zeile)
        {
            bool erfolg = true;

            bool zweiDatenbankenWerte = isVergleichsbericht;

            List<object> werteListe = null;
            List<object> werteListeVergleich = null;

            // unsichtbar?
            if (!string.IsNullOrEmpty(aktuelleZeile.InvisibleKlasse))
            {
                if (FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.IsInVisible(aktuelleZeile.InvisibleKlasse))
                {
                    return false;
                }
                // gilt es für beide DBs?
                if (zweiDatenbankenWerte && vergleichsDatenbank.CurrentMode.IsInVisible(aktuelleZeile.InvisibleKlasse))
                {
                    zweiDatenbankenWerte = false;
                }
            }

            werteListe = getWerteListeVonDirectDatabase(db, aktuelleZeile);
            if (zweiDatenbankenWerte)
            {
                werteListeVergleich = getWerteListeVonDirectDatabase(dbVergleich, aktuelleZeile);
            }

            // Prefixes are separated by semicolons and indexed by value number, so the text needs
            // at least AnzahlWerte entries.
            string[] ueberschrinftStringArray = null;
            if (aktuelleZeile.Inhalt.TextPraefix != null)
            {
                ueberschrinftStringArray = aktuelleZeile.Inhalt.TextPraefix.Split(';');
            }

            bool werteGefunden = false;

            for (int i = 0; i < aktuelleZeile.Inhalt.AnzahlWerte; i++)
            {
                if (werteListe == null)
                {
                    return false;
                }
                // A non-null list holds AnzahlWerte entries, because it is filled only after a row
                // was read.
                object wert = werteListe[i];
                if (wert == null)
                    return false;
                if (wert == DBNull.Value)
                    return false;
                werteGefunden = true;

                // A missing comparison value is compared and shown as empty text.
                object wertVergl = "";
                bool isDifferent = false;

                if (isVergleichsbericht)
                {
                    if ((werteListeVergleich != null) && (i < werteListeVergleich.Count))
                    {
                        wertVergl = werteListeVergleich[i];
                        if ((wertVergl == null) || (wertVergl == DBNull.Value))
                            wertVergl = "";
                    }
                    else
                    {
                        wertVergl = "";
                    }

                    // Values are compared before formatting, with the item's decimals and
                    // tolerance.
                    isDifferent = !WertEqualsWertVergleich(wert, wertVergl, aktuelleZeile);

                    // In Alles mode the comparison value is always shown; in the other modes only
                    // when it differs. The flag is recomputed for every value.
                    zweiDatenbankenWerte = (eDiffAnzeigeModus == EReportDiffAnzeigeModus.Alles) ? true : isDifferent;
                }

                // alle Wert e entsprechend wandeln
                var sBuilder = new StringBuilder();
                // Conversion happens after the comparison so formatting does not affect the
                // equality test.
                wert = TryConvertZeileninhalt(aktuelleZeile, aktuellerAbschnitt, wert);
                sBuilder.Append(wert.ToString());

                var sBuilderVerglWert = new StringBuilder();
                wertVergl = TryConvertZeileninhalt(aktuelleZeile, aktuellerAbschnitt, wertVergl);
                sBuilderVerglWert.Append(wertVergl.ToString());

                // With a single value and the comparison shown, the unit is written only after the
                // comparison value: 5 versus 6 m appears as "5" and "6 m".
                if (aktuelleZeile.Inhalt.Unit != null)
                {
                    if (!zweiDatenbankenWerte || (aktuelleZeile.Inhalt.AnzahlWerte > 1))
                    {
                        sBuilder.Append(" ");
                        sBuilder.Append(aktuelleZeile.Inhalt.Unit);
                    }
                    if (zweiDatenbankenWerte)
                    {
                        sBuilderVerglWert.Append(" ");
                        sBuilderVerglWert.Append(aktuelleZeile.Inhalt.Unit);
                    }
                }
                bool mitSplit = false;
                int rowCount = 0;
                int colCount = 0;
                // Default layout is one row with prefix in column 0 and value in column 1.
                var rt2 = new RenderTable(1, 2);

                if (isVergleichsbericht)
                {
                    // In comparison mode the comparison value goes to the bottom-right cell: one
                    // value gives a 1x3 table with the comparison at [0,2]; three values give a
                    // 3x2 table with the comparison at [2,1].
                    int gesamtZeilenAnzahl = aktuelleZeile.Inhalt.AnzahlWerte;
                    int gesamtSpaltenAnzahl = (aktuelleZeile.Inhalt.AnzahlWerte > 1) ? 2 : 3;
                    if (aktuelleZeile.Inhalt.AnzahlWerte == 1)
                    {
                        // Breitenspezifikation beachten, nur dann mitSplit
                        if (aktuelleZeile.Beschriftung != null && (aktuelleZeile.Beschriftung.Text.Contains("Anwender") || aktuelleZeile.Beschriftung.Text.Contains("Kommentar")))
                        {
                            // Spalte dranhängen bleibt bei langem Text hintendran, Eins-Liner
                            gesamtZeilenAnzahl = 2;
                            gesamtSpaltenAnzahl = 2;
                            mitSplit = true;
                        }
                    }
                    rt2 = new RenderTable(gesamtZeilenAnzahl, gesamtSpaltenAnzahl);
                    rowCount = gesamtZeilenAnzahl - 1;
                    colCount = gesamtSpaltenAnzahl - 1;
                }

                if (ueberschrinftStringArray != null)
                {
                    rt2.Cells[0, 0].Text = ueberschrinftStringArray[i];
                    rt2.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
                }

                rt2.Cells[0, 1].Text = sBuilder.ToString();

                if (zweiDatenbankenWerte)
                {
                    rt2.Cells[rowCount, colCount].Text = sBuilderVerglWert.ToString();
                    // Hintergrundfarbe grau weiss
                    rt2.Cells[rowCount, colCount].Style.BackColor = Color.LightGray;
                }

                // Right alignment applies to every column except the prefix column.
                if (zeilenweise.RechtsbündigInhalt)
                {
                    for (int rowIndex = 0; rowIndex < rt2.Rows.Count; rowIndex++)
                    {
                        for (int colIndex = 0; colIndex < rt2.Cols.Count; colIndex++)
                        {
                            if (colIndex != 0)
                            {
                                rt2.Cells[rowIndex, colIndex].Style.TextAlignHorz = AlignHorzEnum.Right;
                            }
                        }
                    }
                }

                // Width precedence: the item's width, the section default, 9cm in comparison mode
                // without split, otherwise automatic.
                if (aktuelleZeile.Inhalt.Breite != null)
                {
                    rt2.Width = aktuelleZeile.Inhalt.Breite;
                }
                else
                {
                    if (zeilenweise.BreiteInhalt != null)
                    {
                        rt2.Width = zeilenweise.BreiteInhalt;
                    }
                    else
                    {
                        if (isVergleichsbericht && !mitSplit)
                        {
                            // beim Vergleichsbericht 9cm Breite vergeben: Inhalt passt sonst nicht auf eine Seite
                            rt2.Width = "9cm";
                        }
                        else
                        {
                            // beim Normalbericht Auto-Width wieder freigeben
                            rt2.Width = Unit.Auto;
                        }
                    }
                }

                rt2.ColumnSizingMode = TableSizingModeEnum.Auto;
                rt2.CellStyle.Padding.All = "0mm";
                if (aktuelleZeile.Format == TypZeileFormat.Ueberschrift)
                {
                    rt2.Style.FontBold = true;
                }
                else
                {
                    // Bold marks differences only in Alles mode; the other modes show comparison
                    // values only when they differ anyway.
                    if (isVergleichsbericht && (eDiffAnzeigeModus == EReportDiffAnzeigeModus.Alles) && isDifferent)
                    {
                        rt2.Cells[rowCount, colCount].Style.FontBold = true;
                    }
                }
                SetAuszeichnung(rt2, aktuelleZeile.Inhalt.Auszeichnung);

                rt2.Style.Spacing.Left = "2mm";

                zeile.Children.Add(rt2);
            }   // Ende for-Schleife
            erfolg = werteGefunden;
            return erfolg;
        }

        /// <summary>
        /// Reads the first row of the item query, one value per configured column. If every value
        /// has empty text, the alternative query is tried; if the values are still empty, null is
        /// returned. A null database yields an empty list, which the caller treats as a missing
        /// comparison.
        /// </summary>
        private List<object> getWerteListeVonDirectDatabase(DirectDatabase database, TypZeile aktuelleZeile)
        {
            if (database == null)
            {
                return new List<object>();
            }

            var reader = database.ReadSelect(aktuelleZeile.Inhalt.Abfrage);
            List<object> werteListe = new List<object>(aktuelleZeile.Inhalt.AnzahlWerte);
            bool dBNullFound = false;
            if (reader != null && reader.Read())
            {
                for (int i = 0; i < aktuelleZeile.Inhalt.AnzahlWerte; i++)
                {
                    object wert = reader.GetValue(i);
                    werteListe.Add(wert);
                    // DBNull prints as empty text, so dBNullFound becomes true only once a value
                    // with non-empty text appears.
                    if (!wert.ToString().Equals(""))
                    {
                        dBNullFound = true;
                    }
                }
            }


            // gibt es eine alternative SQL-Anweisung und nichts in den Werten stand-------------
            //----------------------------------------------------------------------------------
            if (!dBNullFound && aktuelleZeile.Inhalt.AbfrageAlternativ != null)
            {
                if (reader != null)
                    reader.Close();
                reader = database.ReadSelect(aktuelleZeile.Inhalt.AbfrageAlternativ);

                if (reader.Read())
                {
                    werteListe = new List<object>(aktuelleZeile.Inhalt.AnzahlWerte);
                    for (int i = 0; i < aktuelleZeile.Inhalt.AnzahlWerte; i++)
                    {
                        object wert = reader.GetValue(i);
                        werteListe.Add(wert);
                        if (!wert.ToString().Equals(""))
                        {
                            dBNullFound = true;
                        }
                    }
                }
            }

            //close the reader
            if (reader != null)
                reader.Close();
            //--------------------------Rückgabe-Logik------------------------------------------
            if (!dBNullFound)
            {
                // Null signals "nothing to show", which makes CreateZeileninhalt return false and
                // the row disappear.
                werteListe = null;
            }
            return werteListe;
        }


        /// <summary>
        /// Formats a line-item value: enum values are translated according to the enum and section
        /// display mode, doubles get the item's decimals, and short, int and long get grouping, so
        /// 12345 shows as 12,345 in a culture using comma separators. Other types are returned
        /// unchanged.
        /// </summary>
        private object TryConvertZeileninhalt(TypZeile aktuelleZeile, BerichtAbschnitt aktuellerAbschnitt, object wert)
        {
            if ((aktuelleZeile.Inhalt.Enum != null) && (aktuelleZeile.Inhalt.Enum.Length > 0))
            {
                string s = wert.ToString();
                var enums = (from e in bericht.Enum
                             where e.Name == aktuelleZeile.Inhalt.Enum
                             select e.ImmerUebersetzen);
                string buffer;
                // The named enum must exist in the report, since First is used on the lookup.
                if (enums.First())
                {
                    // Unknown values keep their raw text, because the out parameter starts as the
                    // input.
                    TryTranslateEnum(aktuelleZeile.Inhalt.Enum, wert.ToString(), out s);
                }
                else
                {
                    // NurWert keeps the raw text in s; the other modes use the display name,
                    // prefixed by the value for WertMitDisplayName, and fall back to the raw text
                    // when translation fails.
                    if (aktuellerAbschnitt.EnumDisplayMode != BerichtAbschnittEnumDisplayMode.NurWert)
                    {
                        string buff = string.Empty;
                        if (aktuellerAbschnitt.EnumDisplayMode == BerichtAbschnittEnumDisplayMode.WertMitDisplayName)
                        {
                            buff = wert + " - ";
                        }
                        if (TryTranslateEnum(aktuelleZeile.Inhalt.Enum, wert.ToString(), out buffer))
                        {
                            s = buff + buffer;
                        }
                    }
                }
                wert = s;
            }
            else if (wert is double)
            {
                string formatumewandlung;
                if (aktuelleZeile.Inhalt.Nachkommastellen > 0)
                {
                    formatumewandlung = "#,0." + string.Empty.PadRight(aktuelleZeile.Inhalt.Nachkommastellen, '0');
                }
                else
                {
                    formatumewandlung = "#,0";
                }
                wert = ((double)wert).ToString(formatumewandlung);
            }
            else if (wert is short)
            {
                wert = ((short)wert).ToString("#,0");
            }
            else if (wert is int)
            {
                wert = ((int)wert).ToString("#,0");
            }
            else if (wert is long)
            {
                wert = ((long)wert).ToString("#,0");
            }
            return wert;
        }

        /// <summary>
        /// Looks up the display name in the named report enum; text that is not an integer, or a
        /// value without an entry, returns false and leaves the input text as the result.
        /// </summary>
        private bool TryTranslateEnum(string enumName, string enumWert, out string enumDisplayname)
        {

            bool result = false;
            int wert = -1;
            enumDisplayname = enumWert;
            if (int.TryParse(enumWert, out wert))
            {
                var enums = (from e in bericht.Enum
                             where e.Name == enumName
                             select e.Wertepaar);
                foreach (TypEnumWertepaar paar in enums.First())
                {
                    if (paar.Wert == wert)
                    {
                        enumDisplayname = paar.DisplayName;
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same lookup against the dictionary prebuilt per table column, avoiding a search of the
        /// report enums for every cell.
        /// </summary>
        private bool TryTranslateEnum(Dictionary<int, string> enumWertepaare, string enumWert, out string enumDisplayname)
        {
            bool result = false;
            int wert = -1;
            enumDisplayname = enumWert;
            if (int.TryParse(enumWert, out wert))
            {
                string displayName;
                if (enumWertepaare.TryGetValue(wert, out displayName))
                {
                    enumDisplayname = displayName;
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one section container that starts on a new page: heading with optional date,
        /// optional notice text, and a content area filled by the matching renderer. The container
        /// is added to the body, outline and table of contents only when content was found or empty
        /// sections are to be printed.
        /// </summary>
        private void CreateAbschnitt(BerichtAbschnitt aktuellerAbschnitt)
        {
            bool ergInhalt = true;

            // eine <i>Kammer</i> (Renderarea) um sämtliche Abschnittsdaten in einen gemeinsamen
            // Container zu legen

            var genericContainerForAbschnitt = new RenderArea();
            genericContainerForAbschnitt.BreakBefore = BreakEnum.Page;
            if (aktuellerAbschnitt.Orientierung == BerichtAbschnittOrientierung.Querformat)
            {
                LayoutChangeNewPage neueSeite = new LayoutChangeNewPage();
                genericContainerForAbschnitt.LayoutChangeBefore = neueSeite;
                neueSeite.Nested = true;
                // The clone carries the header and footer set up earlier, with only the
                // orientation switched to landscape; Nested ties the layout to this section.
                neueSeite.PageLayout = document.PageLayout.Clone();
                neueSeite.PageLayout.PageSettings.Landscape = true;
            }

            var ra = new RenderArea();
            ra.Stacking = StackingRulesEnum.BlockLeftToRight;

            // Headline
            var rt = new RenderText();
            rt.Text = aktuellerAbschnitt.Bezeichnung;
            rt.Style.Font = FontUeberschrift3;
            rt.Style.FontBold = true;
            // Without notice text the heading carries the 1cm gap; with notice text the gap sits
            // below the notice instead.
            if (string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
            {
                rt.Style.Spacing.Bottom = "1cm";
            }
            // Heading and date share one line at 80% and 20% width.
            rt.Width = "80%";
            // The outline node is created before the content so CreateDiagramm can attach one
            // child per chart to it.
            var ol = new OutlineNode(aktuellerAbschnitt.Bezeichnung, rt);


            ra.Children.Add(rt);

            if (bericht.MitDatum)
            {
                rt = new RenderText();
                rt.Style.Font = FontStandard;
                if (string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
                {
                    rt.Style.Spacing.Bottom = "1cm";
                }
                rt.Text = string.Format(Properties.Resources.Stand, berichtsdatum.ToShortDateString());
                rt.Width = "20%";
                rt.Style.TextAlignHorz = AlignHorzEnum.Right;
                ra.Children.Add(rt);
            }

            genericContainerForAbschnitt.Children.Add(ra);

            // eigener Hinweistext
            if (!string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
            {
                var raHinweis = new RenderArea();

                rt = new RenderText();
                rt.Text = aktuellerAbschnitt.Hinweistext;
                rt.Style.Font = FontStandard;
                rt.Style.Spacing.Bottom = "1cm";
                rt.Width = "80%";
                raHinweis.Children.Add(rt);

                genericContainerForAbschnitt.Children.Add(raHinweis);
            }

            // Inhalt
            var raInhalt = new RenderArea();
            genericContainerForAbschnitt.Children.Add(raInhalt);

            #region Abschnittsinhalte
            // The item matches at most one of these types; any other type leaves ergInhalt true,
            // so only the heading is printed.
            if (aktuellerAbschnitt.Item is BerichtAbschnittTabelle)
            {
                ergInhalt = CreateTabelle(aktuellerAbschnitt, raInhalt);
            }

            if (aktuellerAbschnitt.Item is TypGanglinie)
            {
                ergInhalt = CreateDiagramm(aktuellerAbschnitt, raInhalt, ol);
            }

            if (aktuellerAbschnitt.Item is BerichtAbschnittZeilenweise)
            {
                ergInhalt = CreateZeilen(aktuellerAbschnitt, raInhalt);
            }
            #endregion

            if (ergInhalt || bericht.LeereAbschnitteDrucken)
            {
                // The first printed section restarts numbering at ersteSeitennummer; skipped
                // sections do not consume this change.
                if (ersterAbschnitt)
                {
                    genericContainerForAbschnitt.PageNumberingChange = new PageNumberingChange(
                        PageNumberingChangeModeEnum.Set, ersteSeitennummer);
                    ersterAbschnitt = false;
                }

                // Table-of-contents entry at level 1 pointing to this section's container.
                inhaltsverzeichnis.AddItem(aktuellerAbschnitt.Bezeichnung, genericContainerForAbschnitt, 1);
                // erstmals erzeugten Rendering-Container im Body der Datei anfügen 
                document.Body.Children.Add(genericContainerForAbschnitt);

                document.Outlines.Add(ol);
            }
        }

        /// <summary>
        /// Compares two line-item values using the item's enum flag, its display number format and
        /// its tolerance from the report's parameter groups, so the comparison uses the same
        /// decimals as the display.
        /// </summary>
        bool WertEqualsWertVergleich(object wert, object wertVergleich, TypZeile aktuelleZeile)
        {
            bool istEnum = aktuelleZeile.Inhalt.Enum != null && aktuelleZeile.Inhalt.Enum.Length > 0;
            string numberFormat;
            if (aktuelleZeile.Inhalt.Nachkommastellen > 0)
            {
                numberFormat = "#,0." + string.Empty.PadRight(aktuelleZeile.Inhalt.Nachkommastellen, '0');
            }
            else
            {
                numberFormat = "#,0";
            }

            return HelperClass.WertEqualsWertVergleich(wert, wertVergleich, istEnum, numberFormat, aktuelleZeile.Inhalt.GetToleranz(bericht.ParametergruppenToleranz));
        }

        /// <summary>
        /// Column variant of the comparison, using the format and tolerance stored in the column's
        /// SpaltenInfo.
        /// </summary>
        bool WertEqualsWertVergleich(object wert, object wertVergl, SpaltenInfo spaltenInfo)
        {
            return HelperClass.WertEqualsWertVergleich(wert, wertVergl, spaltenInfo.IsEnumSpalte, spaltenInfo.Numberformat, spaltenInfo.toleranzVergleich);
        }
		
        /// <summary>
        /// Sets the document's default page settings to A4 paper with four 1.5cm values, then
        /// applies the form's designer resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowReport));
            this.SuspendLayout();
            // 
            // document
            // 
            this.document.PageLayouts.Default.PageSettings = new C1.FenleVel.C1PageSettings(false, System.Drawing.Printing.PaperKind.A4, false, "1.5cm", "1.5cm", "1.5cm", "1.5cm");
            // 
            // FrmShowReport
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FrmShowReport";
            this.ResumeLayout(false);

        }
    }
}
