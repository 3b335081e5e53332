/*
 * Builds a paginated C1PrintDocument from a report definition by running its queries against the
 * current database and, when a matching comparison database is set, against that database too.
 * MakeDocument is the entry point. It fills the group filter and sets header and footer. It
 * renders each visible section as a table, a list of lines or a diagram, and appends it with
 * contents and outline entries. It then puts the contents page and cover sheet in front and
 * generates. Document must be assigned first. Table layout data from a run stays in
 * listBerichtsTabellenTyps, which ValidateTabellendarstellung checks against the page width.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using C1.FenleVel;
using Evdania.Extran;
using Evdania.Extran.Database;
using Evdania.Util.CompanyData;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// ReportGenerator
    /// </summary>
    public class ReportGenerator
    {
        /// <summary>
        /// Static fonts shared by every generator instance. The sizes are in points. 5 is used for
        /// the database name in the footer, 7 for body text, tables and footers. 14 is the cover
        /// title, 12 the first cover data line, 10 the section titles, contents heading and further
        /// cover lines, and 9 the subsection and enumeration headings.
        /// </summary>
        private static Font FontKlein = new Font("Arial", 5f);
        private static Font FontStandard = new Font("Arial", 7f);
        private static Font FontUeberschrift1 = new Font("Arial", 14f);
        private static Font FontUeberschrift2 = new Font("Arial", 12f);
        private static Font FontUeberschrift3 = new Font("Arial", 10f);
        private static Font FontUeberschrift4 = new Font("Arial", 9f);
        
        /// <summary>
        /// Bericht
        /// </summary>
        private Bericht bericht;
        /// <summary>
        /// Target document, assigned through the Document property. MakeDocument clears its Body
        /// and refills it on every call, so one instance can be regenerated in place.
        /// </summary>
        private C1PrintDocument document;
        /// <summary>
        /// Connection to the current database, taken from AktuelleDatenbank.DB in the constructor.
        /// Every section query, cover query and footer database name uses this connection.
        /// </summary>
        private DirectDatabase db;

        /// <summary>
        /// Per-section record of the layout data that decides page fitting: the orientation, the
        /// column infos and the predefined table width in millimetres. CreateTabellenInhalte
        /// registers one per section name. After Generate, ValidateTabellendarstellung compares it
        /// with the printable width and flips IgnorePredefinedWidth for the next run.
        /// </summary>
        private class BerichtsTabellenTyp : IEquatable<BerichtsTabellenTyp>
        {
            #region Felder
            private readonly string abschnittsName;
            private readonly bool landscape;
            private readonly double? tabellenBreite;
            private readonly List<SpaltenInfo> spaltenInfos;
            #endregion 

            #region Konstruktoren
            /// <summary>
            /// predefinedTabellenbreite arrives in millimetres because the caller multiplies the
            /// configured centimetre width by ten. When it is null, tabellenBreite stays null and
            /// validation falls back to summing the column widths.
            /// </summary>
            public BerichtsTabellenTyp(string berichtsAbschnittsName, bool ignorePredefinedWidth , bool isLandscape, List<SpaltenInfo> spaltenInfos, double? predefinedTabellenbreite)
            {
                this.abschnittsName = berichtsAbschnittsName;
                this.IgnorePredefinedWidth = ignorePredefinedWidth;
                this.landscape = isLandscape;
                this.spaltenInfos = spaltenInfos;
                if (predefinedTabellenbreite.HasValue)
                {
                    this.tabellenBreite = predefinedTabellenbreite.Value;
                }

            }
            #endregion

            #region Eigenschaften
            public string BerichtsAbschnittsName
            {
                get { return this.abschnittsName; }
            }

            /// <summary>
            /// The only mutable member. ValidateTabellendarstellung sets or clears it, and
            /// CreateTabellenInhalte reads it on the next MakeDocument run. The list holding these
            /// records is never cleared by MakeDocument, so the flag survives between runs of the
            /// same generator.
            /// </summary>
            public bool IgnorePredefinedWidth { get; set; }

            public bool Landscape
            {
                get { return this.landscape; }
            }

            public IEnumerable<SpaltenInfo> SpaltenInfos
            {
                get { return this.spaltenInfos; }
            }

            public double? TabellenBreite
            {
                get { return this.tabellenBreite; }
            }
            #endregion

            #region Methoden
            /// <summary>
            /// Builds the RenderTable name from the section name, the separator and a running
            /// number. For example, section "Knoten" with the counter at 3 yields "Knoten__3" and
            /// leaves the counter at 4. The counter is static and therefore shared by all generator
            /// instances. CreateAbschnitt resets it to 0, so numbers are unique only within one
            /// plain section.
            /// </summary>
            internal static string CreateTabellenId(string aktuellerAbschnittsName)
            {
                var idZähler = abschnittIdZaehler++;
                return  aktuellerAbschnittsName + separator_BerAbschnittId + idZähler;
            }

            /// <summary>
            /// Inverse of CreateTabellenId: returns the text before the first separator, so
            /// "Knoten__3" gives "Knoten". A name without the separator comes back whole. A section
            /// name that itself contains "__" yields only its part before the first occurrence.
            /// </summary>
            internal static string GetBerichtsAbschnittName(string tabellenId)
            {
                return tabellenId.Split(new string[] { separator_BerAbschnittId },StringSplitOptions.None)[0];
            }



            #region Implementation of IEquatable<BerichtsTabellenTyp>
            /// <summary>
            /// Equality looks only at the section name, compared ordinally and case-sensitively.
            /// Orientation, columns and width are ignored. List.Contains therefore treats every
            /// table of one section as already registered, and the first table's data is kept.
            /// </summary>
            public bool Equals(BerichtsTabellenTyp other)
            {
               
                if (this.abschnittsName.Equals(other.abschnittsName))
                {
                    return true;
                }

                return false;
            }
            #endregion

            #endregion
        }

        /// <summary>
        /// Static counter used by CreateTabellenId, reset per plain section in CreateAbschnitt.
        /// </summary>
        private static int abschnittIdZaehler = 0;
        private const string separator_BerAbschnittId = "__";
        /// <summary>
        /// Persists across MakeDocument calls on the same instance. This lets
        /// ValidateTabellendarstellung's IgnorePredefinedWidth decisions reach the next generation.
        /// </summary>
        private List<BerichtsTabellenTyp> listBerichtsTabellenTyps = new List<BerichtsTabellenTyp>(); 

        /// <summary>
        /// Null whenever no comparison manager was accepted by the VergleichsDatenbank setter.
        /// isVergleichsbericht derives from this value, and every comparison branch in the class is
        /// switched by it.
        /// </summary>
        private Evdania.Extran.Database.DirectDatabase dbVergleich => vergleichsDatenbank?.DB;

        /// <summary>
        /// Wird eine Vergleichsdatenbank übergeben, so ist der Bericht ein Vergleichsbericht
        /// </summary>
        private bool isVergleichsbericht => dbVergleich != null;

        /// <summary>
        /// Printed in short date format as the "Stand" text on the cover sheet and beside each
        /// section title, but only when bericht.MitDatum is set.
        /// </summary>
        private DateTime berichtsdatum;

        /// <summary>
        /// Value at which page numbering restarts. AppendAbschnitt applies it to the first section
        /// actually appended, so cover and contents pages are not counted from it.
        /// </summary>
        private int ersteSeitennummer;

        /// <summary>
        /// Reset to true at the start of MakeDocument and cleared by AppendAbschnitt after the
        /// numbering change has been attached once.
        /// </summary>
        private bool ersterAbschnitt = true;

        /// <summary>
        /// Supplies the program name and version for the footer, the set of invisible classes, unit
        /// references and the configuration XML read by FilterByGroup.
        /// </summary>
        private ViewModus viewModus;
        /// <summary>
        /// Chooses which rows appear in comparison tables. In line sections it also decides whether
        /// unchanged comparison values are shown: mode Alles shows them, the other modes show only
        /// differing ones.
        /// </summary>
        private EReportDiffAnzeigeModus eDiffAnzeigeModus;
        private string diffAnzeigeModusText;

        /// <summary>
        /// Wenn diese Variable nicht null ist, wird entsprechend der Variable <see cref="EDiffAnzeigeModus"/> verschiedene Anzeigemodi für den Vergleichsbericht eingestellt.
        /// Die Datenbank sollte nur gesetzt werden, wenn es sich um einen Bericht zum Datensatzvergleich handelt. 
        /// Das Object enthält eine Datenbankverbindung <see cref="DirectDatabase"/> zur Datenbank mit den Daten zum Vergleich der relevanten Daten.
        /// </summary>

        private DatenbankManager vergleichsDatenbank = null;

        /// <summary>
        /// Recreated on each MakeDocument call and used only for sections whose item is a
        /// TypGanglinie.
        /// </summary>
        private ReportDiagram reportDiagram;
        /// <summary>
        /// Collects one entry per appended section. It must exist before sections are rendered
        /// because AppendAbschnitt adds to it.
        /// </summary>
        private RenderToc inhaltsverzeichnis;
        /// <summary>
        /// Holds the most recently loaded result table of CreateTabellenInhalte. After
        /// FilterByGroup it may point to a filtered copy rather than the loaded instance.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Primary-key text of the current row while a matching comparison row is searched. It is
        /// null when rows are matched by position.
        /// </summary>
        private string currentItem;
        /// <summary>
        /// Pool of comparison rows still unmatched for the table being built. Matched rows are
        /// removed, and whatever remains is printed after the current rows.
        /// </summary>
        private List<DataRow> listVerglDaten;

        /// <summary>
        /// Stores the inputs only; nothing is queried here. The comparison database must be set
        /// through VergleichsDatenbank, and Document must be assigned before MakeDocument is
        /// called.
        /// </summary>
        public ReportGenerator(DatenbankManager aktuelleDB, ViewModus viewModus, Bericht report, DateTime datum, int ersteSeite)
        {
            this.AktuelleDatenbank = aktuelleDB;
            
            db = this.AktuelleDatenbank.DB;
            bericht = report;
            berichtsdatum = datum;
            ersteSeitennummer = ersteSeite;

            this.viewModus = viewModus;
        }

        /// <summary>
        /// Wenn diese Variable nicht null ist, wird entsprechend der Variable <see cref="EDiffAnzeigeModus"/> verschiedene Anzeigemodi für den Vergleichsbericht eingestellt.
        /// Die Datenbank sollte nur gesetzt werden, wenn es sich um einen Bericht zum Datensatzvergleich handelt. 
        /// Das Object enthält eine Datenbankverbindung <see cref="DirectDatabase"/> zur Datenbank mit den Daten zum Vergleich der relevanten Daten.
        /// </summary>
        public DatenbankManager VergleichsDatenbank
        {
            get { return this.vergleichsDatenbank; }
            // A comparison manager is accepted only if its CurrentMode.Programmname equals this
            // generator's viewModus.Programmname. Any other value, or null, silently leaves no
            // comparison database, and the report is then produced as a normal report.
            set
            {
                if (value == null)
                {
                    this.vergleichsDatenbank = null;
                }
                else
                {
                    if (this.viewModus.Programmname.Equals(value.CurrentMode.Programmname))
                    {
                        this.vergleichsDatenbank = value;
                    }
                    else
                    {
                        this.vergleichsDatenbank = null;
                    }
                }
            }
        }

        /// <summary>
        /// Also read by PrepareGroup, which loads the group assignments from this manager's DB.
        /// </summary>
        private DatenbankManager AktuelleDatenbank { get; set; }

        /// <summary>
        /// Legt fest wie die Parameter der Vergleichsdatenbank im Bericht angezeigt werden sollen. Kann nur gesetzt werden, wenn eine Vergleichsdatenbank gesetzt ist
        /// </summary>
        public EReportDiffAnzeigeModus EDiffAnzeigeModus
        {
            get => eDiffAnzeigeModus;
            set => eDiffAnzeigeModus = value;
        }

        /// <summary>
        /// Printed verbatim on the cover sheet after the display-mode label, and only in comparison
        /// reports.
        /// </summary>
        public string DiffAnzeigeModusText
        {
            get => diffAnzeigeModusText;
            set => diffAnzeigeModusText = value;
        }

        public C1PrintDocument Document
        {
            get => document;
            set => document = value;
        }

        public string BerichtBezeichnung => bericht.Bezeichnung;

        #region private Methoden

        /// <summary>
        /// The order of steps matters. The body is cleared and ersterAbschnitt reset first.
        /// PrepareGroup fills the group dictionary before any section queries rows. Orientation is
        /// set before the header because section layouts clone this page layout. The contents
        /// object must exist before sections are appended. Contents page and cover are built last
        /// because they are inserted at index 0.
        /// </summary>
        public void MakeDocument()
        {
            document.Body.Children.Clear();
            ersterAbschnitt = true;

            // create data for diagrams
            reportDiagram = new ReportDiagram(bericht, viewModus, db, dbVergleich);

            // create document
            PrepareGroup();

            
            // Report-wide orientation. A section with its own Querformat gets a nested layout
            // change in CreateAbschnittArea that clones this layout and turns it to landscape.
            document.PageLayout.PageSettings.Landscape = bericht.Orientierung == BerichtOrientierung.Querformat;

            inhaltsverzeichnis = new RenderToc();
            // All three link states receive the same attributes, so contents entries look the same
            // whether or not they have been clicked.
            inhaltsverzeichnis.Style.ActiveHyperlinkAttrs = new C1HyperlinkTextAttrs( Color.White,  Color.Black, false );
            inhaltsverzeichnis.Style.HyperlinkAttrs = new C1HyperlinkTextAttrs( Color.White, Color.Black,  false );
            inhaltsverzeichnis.Style.VisitedHyperlinkAttrs = new C1HyperlinkTextAttrs(Color.White, Color.Black, false);

            // Also assigns the page footer, whose page numbering text depends on
            // bericht.MitSeitenzahl and bericht.MitSeitenanzahl.
            this.CreatePageHeader();

            try
            {
                // Only sections whose condition result and Anzeigen flag are both true are
                // rendered. A BerichtAbschnitt goes to CreateAbschnitt and a
                // BerichtSammelabschnitt to CreateSammelabschnitt. Any other IAbschnitt
                // implementation is passed over.
                foreach (IAbschnitt aktuellerAbschnitt in bericht.AlleAbschnitte)
                {
                    if (aktuellerAbschnitt.BedingungShowAbschnittResult && aktuellerAbschnitt.Anzeigen)
                    {

                        if (aktuellerAbschnitt is BerichtAbschnitt)
                        {
                            CreateAbschnitt(aktuellerAbschnitt as BerichtAbschnitt);
                        }
                        if (aktuellerAbschnitt is BerichtSammelabschnitt)
                        {
                            CreateSammelabschnitt(aktuellerAbschnitt as BerichtSammelabschnitt);
                        }
                    }
                }

                // Built after the sections because its entries are added while sections are
                // appended. It is inserted at index 0. If a cover follows, the cover is inserted
                // at 0 later and so ends up in front of it.
                if (bericht.Inhaltsverzeichnis)
                {
                    RenderArea ra = new RenderArea();
                    RenderText renderText = new RenderText();
                    renderText.Text = Properties.Resources.Inhaltsverzeichnis;
                    renderText.Style.Font = FontUeberschrift3;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "1cm";
                    renderText.Width = "80%";
                    ra.Children.Add(renderText);
                    ra.Children.Add(inhaltsverzeichnis);
                    ra.BreakAfter = BreakEnum.Page;
                    // Gives this page a footer without page numbers, through a nested layout
                    // change.
                    this.SimplePageFrame(ra);
                    document.Body.Children.Insert(0, ra);
                }

                if (bericht.Deckblatt)
                {
                    // Prüfen, ob der Bericht aus einer Ergebnisdatenbank erzeugt wurde, und ob es sich nicht um einen Stammdatenbericht handelt 
                    // (Dann wird ebenfalls die Datenbank Info Tabelle abgefragt)
                    var isStammdatenbericht = bericht.IstStammdatenbericht;
                    string typ = "";
                    // True only when SqlHelper reports the database as a result evaluation and the
                    // report is not a master-data report. It selects Bezeichnung2 as the cover
                    // title and the alternative column mapping in HoleDBDeckblattdaten. The out
                    // value typ supplies the first cover line in that case.
                    bool isErgAuswertung = SqlHelper.IstErgebnisAuswertung(db, out typ) && !isStammdatenbericht;

                    RenderArea ra = new RenderArea();
                    RenderText renderText = new RenderText();
                    renderText.Text = isErgAuswertung ? this.bericht.Bezeichnung2 : this.bericht.Bezeichnung;
                    renderText.Style.Font = FontUeberschrift1;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "1cm";
                    renderText.Style.Spacing.Top = "4cm";
                    renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(renderText);
                    // Comparison covers add a centred heading and the display-mode text under the
                    // title.
                    if (this.isVergleichsbericht)
                    {
                        renderText = new RenderText();
                        renderText.Text = Properties.Resources.Vergleichsbericht;
                        renderText.Style.Font = FontUeberschrift1;
                        renderText.Style.FontBold = true;
                        renderText.Style.Spacing.Bottom = "0.5cm";
                        renderText.Style.Spacing.Top = "0cm";
                        renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                        ra.Children.Add(renderText);

                        renderText = new RenderText();
                        renderText.Text +=  Properties.Resources.VergleichsberichtAnzeigemodus + ": " + this.diffAnzeigeModusText;
                        renderText.Style.Font = FontUeberschrift3;
                        renderText.Style.FontBold = true;
                        renderText.Style.Spacing.Bottom = "2cm";
                        renderText.Style.Spacing.Top = "0cm";
                        renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                        ra.Children.Add(renderText);
                    }
                    // Cover data is read only if a statement exists for this database's dialect.
                    // The current database is shown first, then a separator line, then the
                    // comparison database. The comparison call always uses the standard column
                    // mapping because it passes false for isErgAuswertung.
                    if (!string.IsNullOrEmpty(SqlHelper.GetSuitableSqlStatement(bericht.SQLDeckblatt,db.DbManagerType)))
                    {
                        HoleDBDeckblattdaten(ra, db, db.Basename, false, isErgAuswertung, typ);
                        if (this.isVergleichsbericht)
                        {
                            renderText = new RenderText();
                            renderText.Text = " -------------------------------------------- ";
                            renderText.Style.Font = FontStandard;
                            renderText.Style.Spacing.Bottom = "0.5cm";
                            renderText.Style.Spacing.Bottom = "1cm";
                            renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                            ra.Children.Add(renderText);

                            HoleDBDeckblattdaten(ra, dbVergleich, dbVergleich.Basename, true, false,"");
                        }
                    }
                    
                    // Adds the report date below the database data.
                    if (bericht.MitDatum)
                    {
                        renderText = new RenderText();
                        renderText.Text = String.Format(Properties.Resources.Stand, berichtsdatum.ToShortDateString());
                        renderText.Style.Font = FontStandard;
                        renderText.Style.Spacing.Bottom = "1cm";
                        renderText.Style.Spacing.Top = "1cm";
                        renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                        ra.Children.Add(renderText);
                    }

                    ra.BreakAfter = BreakEnum.Page;
                    this.SimplePageFrame(ra);
                    // Inserted last at index 0, so the cover becomes the first page, ahead of any
                    // contents page.
                    document.Body.Children.Insert(0, ra);
                }
                // Layout happens here. Only after this call does ValidateTabellendarstellung find
                // rendered tables with their names.
                document.Generate();

            }
            catch (Exception ex)
            { 
                // Any exception while building or generating is logged and shown in a message box
                // and is not rethrown. The caller gets no signal, and the document keeps whatever
                // was added before the failure.
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads only the first row of the cover query, run with the dialect of the given database.
        /// With the standard mapping, column 0 is the large title line and columns 1, 2 and 3 are
        /// smaller lines. For a result evaluation, the title line is strTyp, followed by columns 0,
        /// 4 and 3. Null columns are skipped. Without a row nothing is added.
        /// </summary>
        private void HoleDBDeckblattdaten(RenderArea ra, DirectDatabase database, string dbName, bool isVergleichstext, bool IsErgAuswertung, string strTyp)
        {
            // SQL-Query ausführen
            DbDataReader dr = database.ReadSelect(SqlHelper.GetSuitableSqlStatement(bericht.SQLDeckblatt, database.DbManagerType));
            if (dr.Read())
            {
                if (!dr.IsDBNull(0) || ( IsErgAuswertung && !string.IsNullOrEmpty(strTyp)))
                {
                    RenderText renderText = new RenderText();
                    renderText.Text = IsErgAuswertung ? strTyp:   dr.GetString(0).Trim();
                    renderText.Style.Font = FontUeberschrift2;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "0.5cm";
                    renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(renderText);
                }
                // Column choice for the second line: 1 normally, 0 for a result evaluation, since
                // there column 0 is no longer used for the title.
                int index = IsErgAuswertung ? 0 : 1;
                if (!dr.IsDBNull(index))
                {
                    RenderText renderText = new RenderText();
                    renderText.Text = dr.GetString(index).Trim();
                    renderText.Style.Font = FontUeberschrift3;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "0.5cm";
                    renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(renderText);
                }
                // Third line: column 2 normally, column 4 for a result evaluation. Column 3 is
                // used in both cases, with extra spacing above and below.
                index = IsErgAuswertung ? 4 : 2;
                if (!dr.IsDBNull(index))
                {
                    RenderText renderText = new RenderText();
                    renderText.Text = dr.GetString(index).Trim();
                    renderText.Style.Font = FontUeberschrift3;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "0.5cm";
                    renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(renderText);
                }
                if (!dr.IsDBNull(3))
                {
                    RenderText renderText = new RenderText();
                    renderText.Text = dr.GetString(3).Trim();
                    renderText.Style.Font = FontUeberschrift3;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "1cm";
                    renderText.Style.Spacing.Top = "0.5cm";
                    renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                    ra.Children.Add(renderText);
                }
                // In comparison reports each database block ends with that database's name. Only
                // the comparison block gets the light grey background, inset by 3 cm on both
                // sides, so the two sources can be told apart.
                if (this.isVergleichsbericht)
                {
                    RenderText renderText = new RenderText();
                    renderText.Text = dbName;
                    renderText.Style.Font = FontUeberschrift3;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "1cm";
                    renderText.Style.Spacing.Left = "3cm";
                    renderText.Style.Spacing.Right = "3cm";
                    renderText.Style.TextAlignHorz = AlignHorzEnum.Center;
                    if (isVergleichstext)
                    {
                        renderText.Style.BackColor = Color.LightGray;
                    }
                    ra.Children.Add(renderText);


                }
            }
            // The reader is closed whether or not a row was found.
            dr.Close();
        }

        /// <summary>
        /// With MitBerichtskopf set, builds a band with the company logo beside an address table,
        /// framed by double rules. Otherwise it only reserves a blank 2 cm header. The footer is
        /// created and assigned here as well.
        /// </summary>
        private void CreatePageHeader()
        {
            RenderArea pageHeader = new RenderArea();
            pageHeader.Style.Spacing.Bottom = "5mm";

            if (bericht.MitBerichtskopf)
            {
                RenderArea ra = new RenderArea();
                ra.Stacking = StackingRulesEnum.BlockLeftToRight;
                RenderImage renderImage = new RenderImage();
                renderImage.Width = "3cm";
                renderImage.Height = "1.7cm";
                renderImage.Style.ImageAlign.AlignHorz = ImageAlignHorzEnum.Center;
                // Company data may be null. Then no logo is loaded and the address table stays
                // empty. A configured logo whose file is missing triggers a message box, but
                // generation goes on with an empty image box.
                CompanyData data = Evdania.Basestructures.CompanyDataProvider.Read();

                if (data != null && !string.IsNullOrEmpty(data.Firmenlogo))
                {
                    string filePath = Path.Combine(Evdania.Util.CompanyData.Access.CompanyDataReader.InstalledDataDirectory, data.Firmenlogo);
                    if (File.Exists(filePath))
                    {
                        renderImage.Image = System.Drawing.Image.FromFile(filePath);
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Properties.Resources.LogoNichtGefunden, filePath));
                    }
                }
                ra.Children.Add(renderImage);
                RenderEmpty empty = new RenderEmpty();
                empty.Width = "0.5cm";
                ra.Children.Add(empty);

                // Right-hand column of the header: two thin rules 0.5 mm apart form a double rule
                // above the address table.
                RenderArea ra2 = new RenderArea();
                ra2.Stacking = StackingRulesEnum.BlockTopToBottom;
                RenderLine line2 = new RenderLine();
                line2.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                line2.Width = "parent";
                line2.Line.Y1 = "0.2mm";
                line2.Line.Y2 = "0.2mm";
                line2.Style.Spacing.Top = "0.3cm";
                ra2.Children.Add(line2);
                line2 = new RenderLine();
                line2.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                line2.Width = "parent";
                line2.Line.Y1 = "0.8mm";
                line2.Line.Y2 = "0.8mm";
                line2.Style.Spacing.Bottom = "0.2cm";
                line2.Style.Spacing.Top = "0.5mm";
                ra2.Children.Add(line2);
                // Four rows by three fixed-width columns. Column 0 holds the two office lines,
                // street and town. Columns 1 and 2 fill only rows 2 and 3, with phone and fax,
                // then e-mail and web address, each formatted through a resource string.
                RenderTable table = new RenderTable(4, 3);
                table.ColumnSizingMode = TableSizingModeEnum.Fixed;
                table.CellStyle.Padding.All = "0mm";
                table.Cols[0].Width = "5.5cm";
                table.Cols[1].Width = "3.7cm";
                table.Style.Font = FontStandard;

                if (data != null)
                {
                    table.Cells[0, 0].Text = data.Buero1;
                    table.Cells[1, 0].Text = data.Buero2;
                    table.Cells[2, 0].Text = data.Strasse;
                    table.Cells[3, 0].Text = data.Ort;

                    table.Cells[2, 1].Text = string.Format(Properties.Resources.Telefon, data.Telefon);
                    table.Cells[3, 1].Text = string.Format(Properties.Resources.Fax, data.Fax);
                    table.Cells[2, 2].Text = string.Format(Properties.Resources.EMail, data.Email);
                    table.Cells[3, 2].Text = string.Format(Properties.Resources.Internet, data.Internet);
                }

                ra2.Children.Add(table);

                ra.Children.Add(ra2);
                pageHeader.Children.Add(ra);

                // A second double rule closes the whole header band across the page width.
                line2 = new RenderLine();
                line2.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                line2.Width = "parent";
                line2.Line.Y1 = "0.1mm";
                line2.Line.Y2 = "0.1mm";
                line2.Style.Spacing.Top = "0.2cm";
                pageHeader.Children.Add(line2);
                line2 = new RenderLine();
                line2.Style.ShapeLine = new LineDef("0.2mm", Color.Black);
                line2.Width = "parent";
                line2.Line.Y1 = "0.8mm";
                line2.Line.Y2 = "0.8mm";
                line2.Style.Spacing.Bottom = "0.2cm";
                line2.Style.Spacing.Top = "0.5mm";
                pageHeader.Children.Add(line2);				
            }
            else
            {
                pageHeader.Height = "2cm";
            }

            
            document.PageLayout.PageHeader = pageHeader;
            document.PageLayout.PageFooter = this.CreatePageFooter(bericht.MitSeitenzahl);
        }

        

        /// <summary>
        /// The left block is 5.35 cm wide: a 4.25 cm text column with program name, version and
        /// current database name, plus an embedded logo image. The right block takes the remaining
        /// width for the imprint and page numbering. mitSeitenanzahl false leaves the numbering
        /// cell empty. Otherwise bericht.MitSeitenanzahl chooses between the two footer resource
        /// texts.
        /// </summary>
        private RenderObject CreatePageFooter(bool mitSeitenanzahl)
        {
            string paddingline = "0.1cm";
            string paddingText = "0.05cm";
            LineDef ld = new LineDef("0.2mm", Color.Black);
            RenderArea pageFooter = new RenderArea();
            pageFooter.Name = "fuss";
            pageFooter.Style.Spacing.Top = "0.2cm";
            pageFooter.Stacking = StackingRulesEnum.BlockLeftToRight;
            RenderArea ra2 = new RenderArea();
            ra2.Name = "fussL";
            ra2.Stacking = StackingRulesEnum.BlockLeftToRight;
            ra2.Width = "5.35cm";
            RenderArea ra3 = new RenderArea();
            ra3.Stacking = StackingRulesEnum.BlockTopToBottom;
                ra3.Width = "4.25cm";
            RenderLine line = new RenderLine();
            line.Style.ShapeLine = ld;
            line.Width = "parent";
            line.Line.Y1 = "0.2mm";
            line.Line.Y2 = "0.2mm";
            line.Style.Spacing.Top = paddingline;
            ra3.Children.Add(line);

            RenderText rt = new RenderText();
            rt.Style.Font = FontStandard;
            rt.Style.Spacing.Top = paddingText;
            rt.Width = "4.25cm";
            rt.Text = viewModus.Programmname + " " + viewModus.Programmversion;
            ra3.Children.Add(rt);

            rt = new RenderText();
            rt.Style.Font = FontKlein;
            rt.Style.Spacing.Top = paddingText;
            rt.Width = "4.25cm";
            rt.Text = db.Basename;

            ra3.Children.Add(rt);
            ra2.Children.Add(ra3);
           
                 RenderImage renderImage = new RenderImage();
                renderImage.Width = "1.1cm";
                renderImage.Height = "0.6cm";
                renderImage.Style.Spacing.Left = "0.2cm";
                renderImage.Style.Spacing.Right = "0.2cm";
                // The image is read from an embedded manifest resource of the running assembly
                // each time a footer is built. That happens once for the page footer and once per
                // cover or contents page.
                Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evdania.Viewer.Core.Logo-Evdania-Bericht.emf"); 
                renderImage.Image = System.Drawing.Image.FromStream(stream);
                ra2.Children.Add(renderImage);

            pageFooter.Children.Add(ra2);

            RenderArea ra1 = new RenderArea();
            ra1.Stacking = StackingRulesEnum.BlockTopToBottom;
            // "parent - prev.width" makes this block fill whatever width the left block leaves.
            ra1.Width = "parent - prev.width";
  
            line = new RenderLine();
            line.Style.ShapeLine = ld;
            line.Width = "parent";
            line.Line.Y1 = "0.2mm";
            line.Line.Y2 = "0.2mm";
            line.Style.Spacing.Top = paddingline;
            ra1.Children.Add(line);

            RenderTable table = new RenderTable(1, 2);
            table.ColumnSizingMode = TableSizingModeEnum.Fixed;
            table.Width = "parent";
            table.CellStyle.Padding.All = paddingText;
            table.Cols[0].Width = "9cm";
            table.Cols[0].Stretch = StretchColumnEnum.Expand;
            table.Style.Font = FontStandard;
            table.Cells[0, 0].Text = Properties.Resources.ReportImpressumEvdania;
            string seitennumerierung = String.Empty;
            if (mitSeitenanzahl)
            {
                if ( bericht.MitSeitenanzahl)
                {
                    seitennumerierung = Properties.Resources.PageFooter;
                }
                else
                {
                    seitennumerierung = Properties.Resources.PageFooterOhneSAnzahl;
                }
            }
            table.Cells[0, 1].Text = seitennumerierung;
            table.Cells[0, 1].Style.TextAlignHorz = AlignHorzEnum.Right;
            ra1.Children.Add(table);
            pageFooter.Children.Add(ra1);
            return pageFooter;
        }

        /// <summary>
        /// Attaches a nested new-page layout change whose page layout carries a footer without
        /// numbering. It is used for the cover and contents pages so they show no page numbers.
        /// </summary>
        private void SimplePageFrame(RenderObject renderObject)
        {
            var lcnp = new LayoutChangeNewPage();
            renderObject.LayoutChangeBefore = lcnp;
            lcnp.Nested = true;
            lcnp.PageLayout = new PageLayout();
            lcnp.PageLayout.PageFooter = this.CreatePageFooter(false);
        }

    


        /// <summary>
        /// Chooses one of three ways to build a table section from tabelle.Variable. An empty value
        /// renders one table from Abfrage. A value starting with SELECT, in any letter case, runs a
        /// query whose values each produce a headed subtable. Any other value is treated as an
        /// enumeration list. The result is true if at least one table had rows.
        /// </summary>
        private bool CreateTabelle(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt)
        {
            BerichtAbschnittTabelle tabelle = aktuellerAbschnitt.Item as BerichtAbschnittTabelle;
            DataTable domains = new DataTable();

            if ((tabelle.Variable != null) && (tabelle.Variable.Length > 0))
            {
                if (tabelle.Variable.ToUpper().StartsWith("SELECT"))
                {
                    DbDataReader drTab = db.ReadSelect(tabelle.Variable);
                    domains.Load(drTab);
                    drTab.Close();
                    bool bAngelegt = false;
                    bool erstmal = true;

     
                    // No rows, or a single row whose first cell is DBNull, counts as empty. The
                    // section then shows the empty-table message and returns false without
                    // building any subtable.
                    if (domains.Rows.Count < 1 || (domains.Rows.Count == 1 && domains.Rows[0][0] is DBNull ))
                    {
                        var tabelleIstLeer = new RenderText();
                        tabelleIstLeer.Text = string.Format(Properties.Resources.TabelleIstLeer, aktuellerAbschnitt.Bezeichnung);
                        tabelleIstLeer.Style.FontBold = true;
                        abschnitt.Children.Add(tabelleIstLeer);
                        return false;
                    }

                    foreach (DataRow dr in domains.Rows)
                    {
                        string sql = aktuellerAbschnitt.Abfrage;
                    
                        string displayname = String.Empty;

                        // The placeholder is "@1" normally and "@2" when the section runs as a
                        // subsection with a variable, because CreateTabellenInhalte later replaces
                        // "@1" with that variable. For example, value A'B turns "TYP = '@1'" into
                        // "TYP = 'A''B'". Only the exact text "= '@1'" (or "= '@2'") is recognised
                        // for the null case.
                        string variablentext = "@1";
                        string variablennamesqlisnull = "= '@1'";
                        if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
                        {
                            variablentext = "@2";
                            variablennamesqlisnull = "= '@2'";
                        }
                        // An empty value, which includes DBNull since its ToString is empty,
                        // changes the comparison into " IS NULL". The subtable heading then shows
                        // the resource text for an undefined value instead of an empty string.
                        if (dr[0].ToString().Equals(""))
                        {
                            sql = sql.Replace(variablennamesqlisnull, " IS NULL");
                            displayname = Properties.Resources.WertNichtDefiniert;
                        }
                        else
                        {
                            sql = sql.Replace(variablentext, dr[0].ToString().Replace("'", "''"));
                            displayname = dr[0].ToString();

                        }

                        RenderText domain = new RenderText();
                        domain.Text = displayname;
                        domain.Style.FontBold = true;
                        // Only the first subtable heading has no top padding. Later ones get 0.5
                        // cm to separate them from the previous table.
                        if (!erstmal)
                            domain.Style.Padding.Top = "0.5cm";
                        else
                            erstmal = false;
                        domain.Style.Padding.Bottom = "0.2cm";
                        abschnitt.Children.Add(domain);

                        // now get the list of classid/className pairs
                        bAngelegt |= CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, sql, displayname);
                    }
                    // True if any subtable reported rows, since the flag was accumulated with |=
                    // over all values.
                    return bAngelegt;
                }
                else
                {
                    return CreateTabellenInhalteFuerEnumerationen(aktuellerAbschnitt, abschnitt, tabelle.Variable);
                }
            }
            else
            {
                return CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, aktuellerAbschnitt.Abfrage, "");
            }
        }

        private bool CreateTabellenInhalteFuerEnumerationen(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string variablentext)
        {
            bool bAngelegt = false;
            bool erstmal = true;
            // Hier müssen die Variablenwerte für die Fallunterscheidung
            // in mehreren Enumerationen liegen

            // aktuell wird hier angenommen, dass maximal 2 Enumerationen benutzt
            // werden. Die Syntax der Variable hierzu:
            // ENUM@[Gruppen-Enum];@[Sonerbehandlungs-Enum,"",""]
            // Der Aufbau eines Enums: @[Enumerationsname,Angezeigter Text,Ausgeblendete Klassen...]

            char[] splitChar = { ';' };
            string[] enumListe = variablentext.Split(splitChar);

            char[] teilung = { ',' };
            foreach (string enumeration in enumListe)
            {
                string[] aktEnum = enumeration.Split(teilung);
                if (aktEnum.Length >= 2)
                {
                    bool nichtAktiveKlassenGesetzt = false;
                    List<string> liesIntern = new List<string>();

                    string sql = aktuellerAbschnitt.Abfrage;
                    sql = sql.Replace("@1", aktEnum[0]);

                    string displayname = aktEnum[1];

                    if (aktEnum.Length > 2)
                    {
                        for (int zaehler = 2; zaehler < aktEnum.Length; zaehler++)
                        {
                            string aktKlasse = aktEnum[zaehler];
                            // A class is added to the view's invisible set only if it was not
                            // already there. Only those additions are recorded in liesIntern, so
                            // the later removal restores the set exactly to its earlier state.
                            if (aktKlasse.Length > 0 && !viewModus.InvisibleKlassen.Contains(aktKlasse))
                            {
                                liesIntern.Add(aktKlasse);
                                nichtAktiveKlassenGesetzt = true;
                                viewModus.InvisibleKlassen.Add(aktKlasse);
                            }
                        }
                    }

                    RenderText domain = new RenderText();
                    domain.Text = displayname;
                    domain.Style.FontBold = true;
                    if (!erstmal)
                        domain.Style.Padding.Top = "0.5cm";
                    else
                        erstmal = false;
                    domain.Style.Padding.Bottom = "0.2cm";
                    abschnitt.Children.Add(domain);




                    bAngelegt |= CreateTabellenInhalte(aktuellerAbschnitt, abschnitt, sql, displayname);
                    // Undoes the temporary hiding after the subtable is built, so the next
                    // enumeration entry and later sections see the original invisible classes.
                    if (nichtAktiveKlassenGesetzt)
                    {
                        foreach (string aktKlasse in liesIntern)
                        {
                            viewModus.InvisibleKlassen.Remove(aktKlasse);
                        }

                    }
                }
            }

            return bAngelegt;
        }

        /// <summary>
        /// Keeps only rows whose key column value is an element name in groupDictionary. The key
        /// column is the first of KNOTEN, KANTE or NAME that exists. Without any of them the same
        /// instance is returned unchanged, and CreateTabellenInhalte uses that to tell that no
        /// filtering took place. Otherwise a new table is always returned.
        /// </summary>
        private DataTable FilterByGroup(BerichtAbschnitt aktuellerAbschnitt, DataTable tabelle)
        {
            string colName = string.Empty;
            if (tabelle.Columns.Contains("KNOTEN"))
            {
                colName = "KNOTEN";
            }
            else if (tabelle.Columns.Contains("KANTE"))
            {
                colName = "KANTE";
            }
            else if (tabelle.Columns.Contains("NAME"))
            {
                colName = "Name";
            }
            else
            {
                return tabelle;
            }
            
            bool? isKnoten = null;
            
            // The section's RelevanteTabelle is looked up in the view configuration, first as a
            // Tabelle element and then as an Abschnitt element with that Name. Its Objekttyp
            // attribute narrows the filter to node or edge assignments. Any other value, or no
            // match, leaves isKnoten null, and membership alone then decides.
            if (!string.IsNullOrEmpty(aktuellerAbschnitt.RelevanteTabelle))
            {
                var vm = viewModus;
                if ( vm != null && vm.Config != null)
                {
                    XmlNode selectedNode = null;
                    string newXPath = $"/Viewdefinition/Tabelle[@Name=\"{aktuellerAbschnitt.RelevanteTabelle}\"]";
                    selectedNode = vm.Config.SelectSingleNode(newXPath);
                    if (selectedNode == null)
                    {
                        newXPath = $"/Viewdefinition/Abschnitt[@Name=\"{aktuellerAbschnitt.RelevanteTabelle}\"]";
                        selectedNode = vm.Config.SelectSingleNode(newXPath);
                    }
                    if (selectedNode != null)
                    {
                        XmlNode attribNode = selectedNode.SelectSingleNode("@Objekttyp");
                        if (attribNode != null)
                        {
                            if (attribNode.Value == "Kante")
                            {
                                isKnoten = false;
                            }
                            if (attribNode.Value == "Knoten")
                            {
                                isKnoten = true;
                            }

                        }

                    }
                }
            }

            // Clone copies only the schema. Rows are copied through ItemArray, so the result is a
            // distinct instance even when every row passes.
            var clonedTable = tabelle.Clone();

            foreach (DataRow tabellenRow in tabelle.Rows)
            {
                bool bAdd = true;
                List<Gruppenzuordnung> entities;
                // Lookup uses the exact string value of the key cell. Rows whose value has no
                // group entry are dropped.
                if (!groupDictionary.TryGetValue(tabellenRow[colName].ToString(), out entities))
                {
                    bAdd = false;
                }
                if (bAdd)
                {
                    // When the object type is known, at least one assignment of that element must
                    // be of the matching kind (node or edge). Otherwise the row is dropped even
                    // though the element name is in a group.
                    if (isKnoten.HasValue)
                    {
                        var haveEntry = false;
                        // hier prüfen was wir sammeln wollen
                        foreach (Gruppenzuordnung entity in entities)
                        {
                            if (isKnoten.Value && entity.IsKnoten)
                            {
                                haveEntry = true;
                                break;
                            }
                            if (!isKnoten.Value && entity.IsKante)
                            {
                                haveEntry = true;
                                break;
                            }
                        }

                        if (!haveEntry)
                        {
                            bAdd = false;
                        }
                    }

                    if (bAdd)
                    {
                        DataRow newRow = clonedTable.NewRow();
                        newRow.ItemArray = tabellenRow.ItemArray;
                        clonedTable.Rows.Add(newRow);
                    }

                    
                }
            }

            return clonedTable;
        }

        /// <summary>
        /// With no group filter the dictionary is empty and every element passes. Otherwise the
        /// element passes if any assignment in any group carries its ID. This is a linear scan over
        /// all assignments and is called once per enumeration row in CreateSammelabschnitt.
        /// </summary>
        private bool IsInGroups(int elementId)
        {
            if (!groupDictionary.Any()) return true;

            // irgend einverfügbar
            foreach (var groupValues in groupDictionary.Values)
            {
                if (groupValues.Any(ent => ent.ElementID == elementId))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Maps an element name to all group assignments for it, so an element that belongs to
        /// several groups has several entries. It is filled by PrepareGroup and read by
        /// FilterByGroup and IsInGroups.
        /// </summary>
        private Dictionary<string, List<Gruppenzuordnung>> groupDictionary = new Dictionary<string, List<Gruppenzuordnung>>();

        /// <summary>
        /// Does nothing without a group filter, which leaves IsInGroups accepting everything.
        /// Otherwise every assignment returned for the filter is appended to the list under its
        /// ElementName, and a list is created on the first occurrence of a name.
        /// </summary>
        private void PrepareGroup()
        {
            if (string.IsNullOrEmpty(this.bericht.GruppenFilter)) return;

            // now fill the gruppen
            var groups = this.AktuelleDatenbank.DB.Gruppen.GetGruppe(this.bericht.GruppenFilter);

            foreach (Gruppenzuordnung entity in groups)
            {
                List<Gruppenzuordnung> collection;
                if (!groupDictionary.TryGetValue(entity.ElementName,out collection))
                {
                    collection = new List<Gruppenzuordnung>();
                    groupDictionary.Add(entity.ElementName,collection);
                }
                collection.Add(entity);
            }
        }

        /// <summary>
        /// Builds one rendered table. It substitutes the subsection variable, loads and
        /// group-filters the rows, derives a SpaltenInfo per column from the column definitions,
        /// and records layout data. It then writes data rows (paired with comparison rows in
        /// comparison reports), inserts header rows and adds aggregate footer rows. The table is
        /// added only if at least one row was written; otherwise an empty-table message appears.
        /// The result tells whether data was shown.
        /// </summary>
        private bool CreateTabellenInhalte(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, string abfrage, string variablenname)
        {
            BerichtAbschnittTabelle tabelle = aktuellerAbschnitt.Item as BerichtAbschnittTabelle;

            if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
            {
                // Ersetze Variablenwert
                abfrage = abfrage.Replace("@1", aktuellerAbschnitt.UnterabschnittVariable.Replace("'", "''"));
            }
            using (DbDataReader dr = db.ReadSelect(abfrage))
            { 
                // A null reader ends the method with false and writes no message into the section.
                if (dr == null) return false;

                // Table is filled
                table = new DataTable();
                DataSet ds = new DataSet();
                ds.Tables.Add(table);

                // Constraints are switched off before loading so that rows which break a key or
                // constraint taken from the reader's schema still load instead of throwing.
                ds.EnforceConstraints = false;
                table.Load(dr);
                dr.Close();
            }
                        
            // Anwendung des Gruppenfilters (falls vorhanden)
            bool filterGroup = false;
            if (!string.IsNullOrEmpty(this.bericht.GruppenFilter))
            {
                // Gruppenfilter-Operator checken, beim ersten Fund ist die Tabelle gefiltert 
                var roTable = table;
                table = FilterByGroup(aktuellerAbschnitt, table);
                // A different instance means a key column existed and filtering ran. An info line
                // naming the group filter is then added, and filterGroup ensures the comparison
                // rows are filtered the same way.
                if (!ReferenceEquals(roTable, table))
                {
                    // Tabelle wurde gefiltert, eine Info-Zeile muss eingebaut werden
                    RenderArea ra = new RenderArea();
                    RenderText renderText = new RenderText();
                    renderText.Text = String.Format(Properties.Resources.BerichtGruppe, this.bericht.GruppenFilter);
                    renderText.Style.Font = FontStandard;
                    renderText.Style.FontBold = true;
                    renderText.Style.Spacing.Bottom = "0.3cm";
                    renderText.Width = "80%";
                    ra.Children.Add(renderText);
                    abschnitt.Children.Add(ra);
                    filterGroup = true;
                }
            }

            // Table header is written
            int rowNum = 0; // noframe: Hochzählen um weiße Zeilen (vorher z.B. vor Gruppierung) zu vermeiden

            bool hatTabellenzelleninhalt = table.Rows.Count > 0;

            if (!hatTabellenzelleninhalt)
            {
                WriteTabelleHatKeineDaten(aktuellerAbschnitt,abschnitt,variablenname);
            }
            else
            {
                // Key-based matching is used only in comparison reports when PKeySpalte is
                // configured and present. Otherwise the value stays -1 and comparison rows are
                // paired by position.
                int colIndexPrimaryKey = -1;

                if (isVergleichsbericht && 
                    !string.IsNullOrEmpty(tabelle.PKeySpalte) && 
                    table.Columns.Contains(tabelle.PKeySpalte))
                {
                    colIndexPrimaryKey = table.Columns[tabelle.PKeySpalte].Ordinal;    
                }

                DataTable tabelleMitVergleichsdaten = new DataTable();
                bool hatVergleichstabellenzelleninhalt = false;

                if (isVergleichsbericht)
                {
                    // The comparison database receives exactly the same query text, including all
                    // substitutions, so both result sets are expected to share the column layout.
                    DbDataReader  drv = dbVergleich.ReadSelect(abfrage);
                    tabelleMitVergleichsdaten.Load(drv);
                    drv.Close();

                    if (filterGroup)
                    {
                        tabelleMitVergleichsdaten = FilterByGroup(aktuellerAbschnitt, tabelleMitVergleichsdaten);
                    }

                    hatVergleichstabellenzelleninhalt = tabelleMitVergleichsdaten.Rows.Count > 0;
                }

                // noframe: here: mit frame="horiz"
                // um „weißen Raum“ zwischen den Gruppen zu vermeiden, wollen wir kein
                // Frame zwischen Zeilen, sondern nur um die komplette Tabelle haben; also
                // kein Horz-Frame!
                bool existierenSummenwerte = false;
                // Vertical and outer lines are always drawn. Horizontal lines between rows appear
                // only with MitZellenRahmen, which also disables the periodic spacing rows added
                // in CheckStartNeueGruppe.
                RenderTable rtab = new RenderTable();
                rtab.Style.GridLines.Vert = LineDef.Default;
                rtab.Style.GridLines.Left = LineDef.Default;
                rtab.Style.GridLines.Right = LineDef.Default;
                rtab.Style.GridLines.Bottom = LineDef.Default;
                rtab.Style.GridLines.Top = LineDef.Default;

                if (tabelle.MitZellenRahmen)
                {
                   rtab.Style.GridLines.Horz = LineDef.Default;
                }
                rtab.Style.TextAlignHorz = AlignHorzEnum.Center;
                rtab.Style.Font = FontStandard;
                rtab.Style.TextColor = Color.Black;

                rtab.CellStyle.Padding.Left = "0.5mm";
                rtab.CellStyle.Padding.Right = "0.5mm";
               
                List<SpaltenInfo> tableInfo = new List<SpaltenInfo>();


                bool hatMitEinhaltenSpalte = false;


                // One SpaltenInfo per result column, in column order, so tableInfo[i] always
                // describes table.Columns[i]. The definition is found by comparing names
                // case-insensitively across all Zeile entries, and the first match wins. Later
                // code relies on this alignment when it indexes by column.
                for (int iColCount = 0; iColCount < table.Columns.Count; iColCount++)
                {
                    SpaltenInfo spalte = new SpaltenInfo(table.Columns[iColCount].ColumnName);

                    var spaltendaten = tabelle.Zeile.Where(t => t.Spalte.Any(s => s.Name.ToUpper() == spalte.Name.ToUpper()));
                    var spielt = spaltendaten.Select(t => t.Spalte.Where(s => s.Name.ToUpper() == spalte.Name.ToUpper()).First());
                    if ((spielt != null) && (spielt.Any()))
                    {
                       TypSpalte sp = spielt.First();

                        #region Modification vs 8.8.0.1
                        // A column whose class is invisible in the current view is removed from
                        // the data table and, at the same index, from the comparison table. The
                        // counter is stepped back so the column that moved into this index is
                        // processed next, which keeps tableInfo aligned with the columns.
                        if (!string.IsNullOrEmpty(sp.InvisibleKlasse))
                        {
                            if (viewModus.IsInVisible(sp.InvisibleKlasse))
                            {
                                table.Columns.Remove(table.Columns[iColCount]);
                                if (isVergleichsbericht)
                                {
                                    tabelleMitVergleichsdaten.Columns.Remove(tabelleMitVergleichsdaten.Columns[iColCount]);
                                }
                                --iColCount;
                                continue;
                            }
                        }
                        #endregion

                        // An invisible column stays in the data for matching and comparison but
                        // takes no output column. CreateTabellenzeile and the header loop skip it
                        // by subtracting the count of hidden columns before it.
                        spalte.Visible = sp.Visible;

                        // Builds a value-to-text dictionary from the report enumeration with the
                        // same name. First throws when no such enumeration exists, and a repeated
                        // Wert throws on Add, so both conditions abort the whole document through
                        // MakeDocument's catch.
                        if ((sp.Enum != null) && (sp.Enum.Length > 0))
                        {
                            // Eine Enumeration wird verwendet, hier darf das Default-Format nicht verwendet werden
                            // -> falls die Sonderbehandlung feststeht

                            spalte.enumTyp = sp.Enum;
                            spalte.enumInSpalte = new Dictionary<int, string>();

                            var enumWertepaare = bericht.Enum.Where(e => e.Name == spalte.enumTyp).Select(e => e.Wertepaar);
                            var wertePaar = enumWertepaare.First();
                            foreach (TypEnumWertepaar wp in wertePaar)
                            {
                                spalte.enumInSpalte.Add(wp.Wert, wp.DisplayName);
                            }
                        }

                        // The header can come from a single-value query whose "@1" is the current
                        // subtable value with quotes doubled. The result is cast straight to
                        // string.
                        if (sp.SQLDisplayName != null)
                        {
                            spalte.DisplayName = (string) db.ReadSingleValue(sp.SQLDisplayName.Replace("@1", variablenname.Replace("'", "''")));
                        }
                        else
                        {
                            spalte.DisplayName = sp.DisplayName;
                        }

                        // With HideEmpty, a column whose resolved header is empty is hidden, which
                        // overrides the Visible setting from the definition.
                        if (sp.HideEmpty)
                            spalte.Visible = !string.IsNullOrEmpty(spalte.DisplayName);

                        // For example, two decimal places give "#,0.00", so 1234.5 prints as
                        // 1,234.50 in a culture with comma grouping and point decimals. Zero or
                        // fewer places give "#,0".
                        if (sp.Nachkommastellen > 0)
                        {
                            spalte.Numberformat = "#,0." + "".PadRight(sp.Nachkommastellen, '0');
                        }
                        else
                        {
                            spalte.Numberformat = "#,0";
                        }

                        if (sp.IsDateTimeSpecified)
                        {
                            spalte.IsDateTime = sp.IsDateTime;
                        }

                        // Unit sources are applied in order, and later ones win: Unit, then a
                        // UnitReference (which also replaces the number format), then an
                        // SQL-derived unit. Any of them adds a second header row for the units.
                        if (sp.Unit != null)
                        {
                            spalte.Unit = sp.Unit;
                            hatMitEinhaltenSpalte = true;
                        }

                        if (sp.UnitReference != null)
                        {

                            UnitReference unitRef = viewModus.GetUnitReference(sp.UnitReference);
                            if (unitRef != null)
                            {
                                spalte.Numberformat= unitRef.Format;
                                spalte.Unit=unitRef.Text;
                                hatMitEinhaltenSpalte = true;
                            }

                        }

                        if (sp.SQLUnit != null)
                        {
                            spalte.Unit = (string) db.ReadSingleValue(sp.SQLUnit.Replace("@1", variablenname.Replace("'", "''")));
                            hatMitEinhaltenSpalte = true;
                        }

                        // The width is written in invariant culture, so 2.5 becomes "2.5cm"
                        // whatever the current culture is.
                        if (sp.BreiteSpecified)
                        {
                            // Breite der Spalte anpassen
                            spalte.breite = sp.Breite.ToString(CultureInfo.InvariantCulture) + "cm";
                        }

                        spalte.aggregat = sp.Aggregat;
                        // Starting values let the first real value take over. Sum, average and
                        // count start at 0, maximum at double.MinValue and minimum at
                        // double.MaxValue. Any aggregate switches on the footer rows.
                        switch (spalte.aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                existierenSummenwerte = true;
                                spalte.aggregatwert = (double) 0;
                                break;

                            case TypAggregat.Maximum:
                                existierenSummenwerte = true;
                                spalte.aggregatwert = double.MinValue;
                                break;

                            case TypAggregat.Minimum:
                                existierenSummenwerte = true;
                                spalte.aggregatwert = double.MaxValue;
                                break;

                            case TypAggregat.Summe:
                                existierenSummenwerte = true;
                                spalte.aggregatwert = (double) 0;
                                break;

                            case TypAggregat.Anzahl:
                                existierenSummenwerte = true;
                                spalte.aggregatwert = (double) 0;
                                break;
                            default:// kein Aggregat
                                break;
                        }
                        spalte.faktor = sp.Faktor;

                        // The comparison tolerance for this column depends on the report's
                        // parameter-group tolerance and is later passed to HelperClass through
                        // WertEqualsWertVergleich.
                        spalte.toleranzVergleich = sp.GetToleranz(this.bericht.ParametergruppenToleranz);
                    }
                    else
                    {
                        // Keine Angaben über die Formatierung, Spalte trotzdem anzeigen
                        spalte.DisplayName = spalte.Name;
                        spalte.aggregat = TypAggregat.Ohne;
                    }
                    // if a numberformat is set the spalte should be aware that this is a floating point
                    // in case the database table is set as object to avoid cultural issue, FS#3117 BUG has those issues
                    spalte.isFloatingPoint = (table.Columns[iColCount].DataType == typeof(double)) || 
                        (table.Columns[iColCount].DataType == typeof(float)) || 
                                             (!string.IsNullOrEmpty(spalte.Numberformat ) && 
                                             table.Columns[iColCount].DataType == typeof(object));
                    // Integer columns (int, short, long) are right-aligned like floating-point
                    // ones and take the Int32 parsing path in TryConvertZelleninhalt.
                    spalte.isInteger = (table.Columns[iColCount].DataType == typeof(int)) || 
                                       (table.Columns[iColCount].DataType == typeof(short)) || 
                                       (table.Columns[iColCount].DataType == typeof(long));

                    tableInfo.Add(spalte);
                }

                // The key column position is taken again, since hidden columns may have been removed.
                if (colIndexPrimaryKey > -1)
                {
                    colIndexPrimaryKey = table.Columns.Contains(tabelle.PKeySpalte) ? table.Columns[tabelle.PKeySpalte].Ordinal : -1;
                }

                // Zuweisung und Feststellung Tabellenbreite
                string tabellenId = BerichtsTabellenTyp.CreateTabellenId(aktuellerAbschnitt.Bezeichnung);
                // The name carries the section name plus counter, which lets
                // ValidateTabellendarstellung map a rendered table back to its layout record.
                rtab.Name = tabellenId;
                bool isLandscape = aktuellerAbschnitt.Orientierung == TypOrientierung.Querformat;
                double? brBez = null;
                if (tabelle.BreiteSpecified)
                {
                    // Centimetres times ten gives millimetres: 18 cm becomes 180, which validation
                    // later divides by 25.4 to get about 7.09 inches.
                    brBez = tabelle.Breite*10;
                }

                var berInfo = new BerichtsTabellenTyp(aktuellerAbschnitt.Bezeichnung,false, isLandscape, tableInfo, brBez);
                // Only the first table of a section is registered, because equality compares the
                // section name alone.
                if (!this.listBerichtsTabellenTyps.Contains(berInfo))
                {
                    this.listBerichtsTabellenTyps.Add(berInfo);
                }
              
                // After the exact lookup, the entry actually used is the first one in list order
                // whose name starts with the section name taken from the table name. Its
                // IgnorePredefinedWidth decides whether configured widths are applied.
                var usedInfo = this.listBerichtsTabellenTyps.Find(ts => ts.BerichtsAbschnittsName == aktuellerAbschnitt.Bezeichnung);
                if (usedInfo != null)
                {
                    var berAbschnittsName = ReportGenerator.BerichtsTabellenTyp.GetBerichtsAbschnittName(rtab.Name);
                    foreach (var bert in this.listBerichtsTabellenTyps)
                    {
                        if (bert.BerichtsAbschnittsName.StartsWith(berAbschnittsName))
                        {
                            usedInfo = bert;
                            break;
                        }
                    }
                }

                if (tabelle.BreiteSpecified && !usedInfo.IgnorePredefinedWidth)
                {
                    rtab.Width = $"{tabelle.Breite}cm"; 
                }
   
                if (isVergleichsbericht)
                {
                    // Copies the comparison rows into a pool. Each matched row is removed, so a
                    // comparison row is used at most once, and whatever is left is printed after
                    // the current rows.
                    listVerglDaten = new List<DataRow>();
                    for (int iRow = 0; iRow < tabelleMitVergleichsdaten.Rows.Count; iRow++)
                    {
                        DataRow row = tabelleMitVergleichsdaten.Rows[iRow];
                        listVerglDaten.Add(row);
                    }
                }

                bool hatNeueGruppe=false;
                string prevGruppenValue= null;
                int itemsInGruppe = 0;
                int colStartNeueGruppe = this.GetColStartNeueGruppe(tabelle,table);
                for (int rowCounter = 0; rowCounter < table.Rows.Count; rowCounter++)
                {
                    itemsInGruppe++;
                    DataRow orow = table.Rows[rowCounter];

                    // Without comparison, each row first gets its group check and is then written
                    // once.
                    if (!isVergleichsbericht)
                    {
                        hatNeueGruppe = this.CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, colStartNeueGruppe, rowCounter, tableInfo, ref prevGruppenValue, orow, ref itemsInGruppe);

                        CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, orow, false, null);
                    }
                    else
                    {
                        // finde die passende Vergleichsreihe

                        // für die passende Vergleichsreihe sind zwei Mechanismen hinterlegt
                        // Ist in der Datanbanktabelle ein PrimaryKey hinterlegt, so wird die Vergleichsreihe anhand dieses Wertes gesucht. Dies ist i.d.R. bei Stammdatenberichten sinnvoll.
                        // Ist kein Suchbegriff in der Xml hinterlegt, so wird die Vergleichsreihe an der gleichen ROW-Position vermutet wie in der aktuellen Tabelle.
                        // Gibt es keine passende Vergleichsreihe, da die Suche nach dem PrimaryKey nichts innerhalb der Datenbankvergleichstabelle gefunden hat, so wird der Vergleich weg gelassen.

                        DataRow rowVergleich = null;
                        if (hatVergleichstabellenzelleninhalt && listVerglDaten != null && listVerglDaten.Count > 0)
                        {
                            currentItem = null;
                            // With a usable key column, the row's key text is compared against the
                            // pool by string equality. Without one, the next pooled row in order
                            // is taken, which pairs rows by position. A key that is not found
                            // leaves the row without a partner.
                            if ((colIndexPrimaryKey > -1) && colIndexPrimaryKey < orow.ItemArray.Length)
                            {
                                currentItem = orow.ItemArray[colIndexPrimaryKey].ToString();
                            }

                            if (currentItem == null)
                            {
                                rowVergleich = listVerglDaten.First();
                                listVerglDaten.RemoveAt(0);
                            }
                            else
                            {
                                DataRow iterRow = null;
                                for (int itI = 0; itI < listVerglDaten.Count; itI++)
                                {
                                    iterRow = listVerglDaten[itI];
                                    if ((colIndexPrimaryKey < iterRow.ItemArray.Length) && iterRow.ItemArray[colIndexPrimaryKey].ToString().Equals(currentItem))
                                    {
                                        rowVergleich = iterRow;
                                        listVerglDaten.RemoveAt(itI);
                                        break;
                                    }
                                }
                            }
                        }

                        // True when the row counts as deviating: either no partner was found, or
                        // at least one cell differs under the column's format, enum and tolerance
                        // rules. Once set, it stays true for the rest of the cells.
                        bool isVergleichswert = false;

                        if (null == rowVergleich)
                        {
                            isVergleichswert = true;
                        }
                        else
                        { // bestimme ob es einen Vergleichswert gibt, der von dem aktuellen Wert abweicht
                            bool hatAbweichungwert = false;

                            for (int i = 0; i < orow.ItemArray.Length; i++)
                            {
                                object wert = orow.ItemArray[i];
                                object wertVergl = null;
                                if (i < rowVergleich.ItemArray.Length)
                                {
                                    wertVergl = rowVergleich.ItemArray[i];
                                }

                                if (null == wertVergl)
                                {
                                    hatAbweichungwert = true;
                                }
                                else
                                {
                                    hatAbweichungwert = !this.WertEqualsWertVergleich(wert, wertVergl, tableInfo[i]);

                                }

                                if (!isVergleichswert) isVergleichswert = hatAbweichungwert;
                            }
                        }

                        hatNeueGruppe = this.CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, colStartNeueGruppe, rowCounter, tableInfo, ref prevGruppenValue, orow, ref itemsInGruppe);

                        // Alles writes every current row with its partner. NurAbweichungenLang
                        // writes every current row but the partner only when they differ.
                        // NurAbweichungenKurz writes only deviating rows, including those without
                        // a partner, followed by their partner if one exists.
                        switch (eDiffAnzeigeModus)
                        {
                            case EReportDiffAnzeigeModus.Alles:
                                CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, orow, false, null);
                                if (rowVergleich != null)
                                {
                                    CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, rowVergleich, true, orow);
                                }
                                break;

                            case EReportDiffAnzeigeModus.NurAbweichungenLang:
                                CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, orow, false, null);
                                if (isVergleichswert && rowVergleich != null)
                                {
                                    CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, rowVergleich, true, orow);
                                }
                                break;

                            case EReportDiffAnzeigeModus.NurAbweichungenKurz:
                                if (isVergleichswert)
                                {
                                    CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, orow, false, null);
                                    if (rowVergleich != null)
                                    {
                                        CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, rowVergleich, true, orow);
                                    }
                                }
                                break;
                        }
                    }
                }

                // Comparison rows that never matched are appended as grey rows. rowOrig is null
                // for them, so none of their cells is bolded. The group check counts these rows
                // from zero.
                if (isVergleichsbericht && listVerglDaten != null)
                {
                    hatNeueGruppe = false;

                    int idx = 0;

                    // die noch verbliebene Restdaten mit gesondert berücksichtigen
                    while (listVerglDaten.Count > 0)
                    {
                        itemsInGruppe++;
                        DataRow rowVergleich = listVerglDaten.First();

                        hatNeueGruppe = this.CheckStartNeueGruppe(aktuellerAbschnitt, tabelle, colStartNeueGruppe, idx, tableInfo, ref prevGruppenValue, rowVergleich, ref itemsInGruppe);

                        CreateTabellenzeile(aktuellerAbschnitt, table, ref rowNum, rtab, tableInfo, ref hatNeueGruppe, rowVergleich, true, null);

                        listVerglDaten.RemoveAt(0);
                        idx++;
                    }
                }

                // Header rows are inserted above the already written data. A second row is used
                // for bracketed units when any column has one. Data rows move down accordingly.
                int extraHeaderRow;

                if (hatMitEinhaltenSpalte)
                {
                    extraHeaderRow = 2;
                }
                else
                {
                    extraHeaderRow = 1;
                }
                
                rtab.Rows.Insert(0, extraHeaderRow);                          
                rtab.RowGroups[0, extraHeaderRow].Header = TableHeaderEnum.Default;
                rtab.RowGroups[0, extraHeaderRow].Style.TextColor = Color.Black;
                rtab.RowGroups[0, extraHeaderRow].Style.FontBold = true;
                rtab.RowGroups[0, extraHeaderRow].Style.BackColor = Color.LightGray;
                rtab.Rows[extraHeaderRow - 1].Style.GridLines.Bottom = LineDef.Default; // noframe: muss gesetzt werden, denn ohne frame="horiz" für Tabelle wird es nicht angezeigt
                rtab.Rows[extraHeaderRow - 1].CellStyle.Padding.Bottom = "1mm"; // noframe: etwas Padding nach den Headern
                
                rtab.Rows[0].Style.GridLines.Top = LineDef.Default; // noframe: muss gesetzt werden, denn ohne frame="horiz" für Tabelle wird es nicht angezeigt

                // Hidden columns are counted so each visible column lands at its output index. For
                // columns A visible, B hidden and C visible, C is written to output column 1.
                // Configured column widths are skipped when the layout record says to ignore
                // predefined widths.
                int anzahlAusgeblendeteSpalten = 0;
                for (int iColCount = 0; iColCount < table.Columns.Count; iColCount++)
                {
                    // Headertext einsetzen (zeigt auf die in der Rows (optional) definierten Header            
                    if (!tableInfo[iColCount].Visible)
                    {
                        anzahlAusgeblendeteSpalten++;
                    }
                    else
                    {
                        var portableVektor = iColCount - anzahlAusgeblendeteSpalten;
                        this.ShowMarkupText(rtab.Cells[0, portableVektor].Area, tableInfo[iColCount].DisplayName);
                        if (hatMitEinhaltenSpalte && tableInfo[iColCount].Unit != null && !string.IsNullOrEmpty(tableInfo[iColCount].Unit))
                        {
                            this.ShowMarkupText(rtab.Cells[1, portableVektor].Area, "[" + tableInfo[iColCount].Unit + "]");
                        }

                        if ((tableInfo[iColCount].breite.Length > 0) &&  !usedInfo.IgnorePredefinedWidth )
                        {
                            rtab.Cols[portableVektor].Width = tableInfo[iColCount].breite;
                        }
                    }
                }

                if (existierenSummenwerte)
                {
                    // The current row count, headers plus data, marks where the two footer rows
                    // go: a label row at that index and a value row directly below it.
                    int anzZeilen = rtab.Rows.Count;
                    anzahlAusgeblendeteSpalten = 0;
                          
                    for (int iColCount = 0; iColCount < table.Columns.Count; iColCount++)
                    {
                        if (!tableInfo[iColCount].Visible)
                        {
                            anzahlAusgeblendeteSpalten++;
                        }
                        else
                        {
                            var portableVektor = iColCount - anzahlAusgeblendeteSpalten;

                            if (tableInfo[iColCount].aggregat != TypAggregat.Ohne)
                            {
                                string text = "";
                                switch (tableInfo[iColCount].aggregat)
                                {
                                    case TypAggregat.Durchschnitt:
                                        // The average is the accumulated sum divided by the number
                                        // of counted values. For example, 2, 4 and 9 give 15 / 3 =
                                        // 5. With no counted values this is 0 / 0, which yields
                                        // NaN for a double.
                                        tableInfo[iColCount].aggregatwert /= tableInfo[iColCount].anzahl;
                                        text = Properties.Resources.AggregatDurchschnitt;
                                        break;

                                    case TypAggregat.Anzahl:
                                        text = Properties.Resources.AggregatAnzahl;
                                        break;

                                    case TypAggregat.Maximum:
                                        text = Properties.Resources.AggregatMaximum;
                                        break;

                                    case TypAggregat.Minimum:
                                        text = Properties.Resources.AggregatMinimum;
                                        break;

                                    case TypAggregat.Summe:
                                        text = Properties.Resources.AggregatSumme;
                                        break;
                                    default: // kein Aggregat, bereits gefiltert
                                        break;
                                }
                                rtab.Cells[anzZeilen, portableVektor].Text = text;
                                if (tableInfo[iColCount].aggregat == TypAggregat.Anzahl)
                                {
                                    // Anzahl prints the number of counted cells from current data
                                    // rows. Comparison rows and unparsable numbers are not
                                    // counted.
                                    rtab.Cells[anzZeilen + 1, portableVektor].Text = tableInfo[iColCount].anzahl.ToString(); 
                                }
                                else
                                {
                                    rtab.Cells[anzZeilen + 1, portableVektor].Text = tableInfo[iColCount].aggregatwert.ToString(tableInfo[iColCount].Numberformat);
                                }
                                var rightRow = tableInfo[iColCount].isFloatingPoint || tableInfo[iColCount].isInteger;
                                rtab.Cells[anzZeilen + 1, portableVektor].Style.TextAlignHorz = rightRow ? AlignHorzEnum.Right : AlignHorzEnum.Left;
                            }
                        }
                    }
                          
                    // The two footer rows form a footer group that needs at least one data row
                    // before it, printed bold on a light yellow background with a bold top line.
                    rtab.RowGroups[anzZeilen, 2].Footer = TableFooterEnum.Default; // noframe: eigentlich Enum TableFooterEnum.Custom1 oder Custom2 aber gibt's nicht. Deshalb in etwa:
                    rtab.RowGroups[anzZeilen, 2].MinVectorsBefore = 1;
                    rtab.RowGroups[anzZeilen, 2].Style.TextColor=Color.Black;
                    rtab.RowGroups[anzZeilen, 2].Style.FontBold=true;
                    rtab.RowGroups[anzZeilen, 2].Style.BackColor=Color.LightYellow;
                    rtab.RowGroups[anzZeilen, 2].Style.GridLines.Top = LineDef.DefaultBold; // noframe: muss gesetzt werden, denn ohne frame="horiz" für Tabelle wird es nicht angezeigt

                }
                // only create whole table if we have data
                if ( rowNum >0 )
                {
                    abschnitt.Children.Add(rtab);
                }
                else
                {
                    WriteTabelleHatKeineDaten(aktuellerAbschnitt, abschnitt, variablenname);
                    hatTabellenzelleninhalt = false;
                }
            }
            return hatTabellenzelleninhalt;
        }

        /// <summary>
        /// Returns true once a second lowercase "#h" or "#t" marker follows a first one, which is a
        /// closed super- or subscript pair. For example, "m#h2#h" and "x#h2#t" give true, while
        /// "#h2" or plain text give false. CreateZeilen uses the result to add top padding to value
        /// cells.
        /// </summary>
        private bool HasMarkupText(string text)
        {
            // indicates if we have a closed group, in this case we already have some code 
            bool entityOpen = false;
            bool markupOpen = false;
            foreach (var value in text)
            {
                if (value == '#')
                {
                    markupOpen = true;
                }
                else
                {
                    if (markupOpen)
                    {
                        switch (value)
                        {
                            case 'h':
                            {
                                // if we have got a hoch and this is the first one
                                // store the entry, if we already are open
                                // close it and reopen
                                if (entityOpen)
                                {
                                    return true;
                                }

                                entityOpen = true;
                                break;
                            }
                            case 't':
                            {
                                if (entityOpen)
                                {
                                    return true;
                                }
                                entityOpen = true;
                                break;
                            }
                            case '#': // keine nummer, nichts tun
                                markupOpen = false;

                                break;
                        }
                        markupOpen = false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Analyse the text handed over for occurance of hoch or tief in an escaped form
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        private RenderParagraph ShowMarkupText(RenderArea area, string text)
        {
            var txts = new RenderParagraph();
            area.Children.Add(txts);
            string value = string.Empty;
            // H heißt hochgestellt
            // T heißt tiefgestellt
            // sonst wir die # nummer  verworfen und einfach nur das next value vergrößert

            // indicates if we have a closed group, in this case we already have some code 
            bool entityOpen = false;
            bool markupOpen = false;
            foreach (var item in text)
            {
              
                if (item == '#')
                {
                    markupOpen = true;   
                }
                else
                {
                    if (markupOpen)
                    {
                        switch (item)
                        {
                            case 'h':
                            {
                                // if we have got a hoch and this is the first one
                                // store the entry, if we already are open
                                // close it and reopen
                                if (entityOpen)
                                {
                                    txts.Content.AddText(value, TextPositionEnum.Superscript);
                                    value = string.Empty;
                                    entityOpen = false;
                                }
                                else
                                {
                                    txts.Content.AddText(value);
                                    value = string.Empty;
                                    entityOpen = true;
                                }
                                break;
                            }
                            case 't':
                            {
                                if (entityOpen)
                                {
                                    txts.Content.AddText(value, TextPositionEnum.Subscript);
                                    value = string.Empty;
                                    entityOpen = false;
                                }
                                else
                                {
                                    txts.Content.AddText(value);
                                    value = string.Empty;
                                    entityOpen = true;
                                }
                              
                                break;
                            }
                            default:// nichts tun, einfach nur das next value anhängen
                                value += item;
                                break;
                        }
                        markupOpen = false;
                    }
                    else
                    {
                        // Unreachable for '#', since that branch is taken above, so this simply
                        // appends ordinary characters.
                        if (item != '#') 
                            value += item;
                    }
                }

            }
            // Text after the last marker, or after an unclosed opening marker, is added as normal
            // text.
            if (!string.IsNullOrEmpty(value))
            {
               txts.Content.AddText(value);
            }
            return txts;
        }

        /// <summary>
        /// Returns the ordinal of the configured grouping column, found by exact name, or -1 when
        /// none is set or it is missing. It runs after hidden columns were removed, so the index
        /// fits the current table.
        /// </summary>
        private int GetColStartNeueGruppe(BerichtAbschnittTabelle tabelle, DataTable table)
        {
            if (!string.IsNullOrEmpty(tabelle.SpezGruppierungSpalte) && table.Columns.Contains(tabelle.SpezGruppierungSpalte))
            { 
                for (var j = 0; j < table.Columns.Count; j++)
                {
                    if (table.Columns[j].ColumnName.Equals(tabelle.SpezGruppierungSpalte))
                    {
                        return j;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// With a grouping column, a new group starts whenever the formatted value differs from the
        /// previous one. An empty previous value counts as unset and is replaced without starting a
        /// group. Without a grouping column and without cell frames, a break is forced every five
        /// rows: itemsInGruppe reaches 6 on rows 6, 11, 16 and so on, then resets to 1. A new group
        /// only adds 2 mm of top padding to that row.
        /// </summary>
        private bool CheckStartNeueGruppe(BerichtAbschnitt aktuellerAbschnitt, BerichtAbschnittTabelle tabelle, int colGruppe, int idxRow, List<SpaltenInfo> info, ref string prevGruppenValue, DataRow row, ref int itemsInGruppe)
        {
            bool hatNeueGruppe = false; // noframe (beginnt mit false)
            bool bspezGruppierungGefunden = false;

            string neueGruppe = null;
            if (colGruppe >= 0)
            {
                neueGruppe = this.TryConvertZelleninhalt(aktuellerAbschnitt, info, row, colGruppe, false);
                if (string.IsNullOrEmpty(prevGruppenValue))
                {
                    prevGruppenValue = neueGruppe;
                }
                if (neueGruppe != prevGruppenValue)
                {
                    bspezGruppierungGefunden = true;
                }
            }
            if (bspezGruppierungGefunden)
            {
                prevGruppenValue = neueGruppe;
                hatNeueGruppe = true;
            }
            else
            {
                if (!tabelle.MitZellenRahmen)
                {
                    if (itemsInGruppe > 5 && colGruppe == -1)
                    {
                        hatNeueGruppe = true;
                    }
                }
            }

            if (hatNeueGruppe)
            {
                itemsInGruppe = 1;
            }

            return hatNeueGruppe;
        }

        /// <summary>
        /// Uses the plain empty-table text for a whole table and the subtable text, which also
        /// names the value, when a variable name is given.
        /// </summary>
        private static void WriteTabelleHatKeineDaten(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt,
            string variablenname)
        {
            var tabelleIstLeer = new RenderText();
            if (string.IsNullOrEmpty(variablenname))
            {
                tabelleIstLeer.Text = string.Format(Properties.Resources.TabelleIstLeer, aktuellerAbschnitt.Bezeichnung);
            }
            else
            {
                tabelleIstLeer.Text = string.Format(Properties.Resources.TeilTabelleIstLeer, aktuellerAbschnitt.Bezeichnung, variablenname);
            }

            tabelleIstLeer.Style.FontBold = true;
            abschnitt.Children.Add(tabelleIstLeer);
        }

        /// <summary>
        /// Writes one output row at rowNum and then increments it. Only visible columns are
        /// written, at their shifted index. Numeric columns are right-aligned. The group padding is
        /// applied once and the flag cleared through ref. Comparison rows are grey, and each cell
        /// that differs from the same column in rowOrig is bold. Comparison values do not feed the
        /// aggregates.
        /// </summary>
        private void CreateTabellenzeile(BerichtAbschnitt aktuellerAbschnitt, DataTable table, ref int rowNum,
            RenderTable rtab, List<SpaltenInfo> info, ref bool neueGruppe, DataRow row, bool sindVergleichsdaten, DataRow rowOrig)
        {
            int anzahlAusgeblendeteSpalten = 0;
            for (int iColCount = 0; iColCount < table.Columns.Count; iColCount++)
            {
                if (!info[iColCount].Visible)
                {
                    anzahlAusgeblendeteSpalten++;
                }
                else
                {
                    int portableVector = iColCount - anzahlAusgeblendeteSpalten;
                    string tableEntry = TryConvertZelleninhalt(aktuellerAbschnitt, info, row, iColCount, sindVergleichsdaten);
                    rtab.Cells[rowNum, portableVector].Text = tableEntry;
                    var toRightRow = info[iColCount].isFloatingPoint || info[iColCount].isInteger;
                    rtab.Cells[rowNum, portableVector].Style.TextAlignHorz = toRightRow ? AlignHorzEnum.Right : AlignHorzEnum.Left;
                    if (neueGruppe)
                    {
                        // noframe: Die Top-Row sollen andere
                        // Padding-Werte haben als alle anderen!
                        // frame=“none“ beim Tabellenbericht konfiguriert
                        rtab.Rows[rowNum].CellStyle.Padding.Top = "2mm";
                        neueGruppe = false;
                    }
                    if (sindVergleichsdaten)
                    {
                        rtab.Cells[rowNum, portableVector].Style.BackColor=Color.LightGray;
                        bool hatAbweichungwert=false;
                        if (null!=rowOrig) 
                        {
                            object wert = row.ItemArray[iColCount];
                            object wertVergl = null;
                            if (iColCount < rowOrig.ItemArray.Length)
                            {
                                wertVergl = rowOrig.ItemArray[iColCount];
                            }

                            if (null == wertVergl)
                            {
                                hatAbweichungwert = true;
                            }
                            else
                            {
                                hatAbweichungwert = !this.WertEqualsWertVergleich(wert, wertVergl, info[iColCount]);
                                
                            }
                        }
                        rtab.Cells[rowNum, portableVector].Style.FontBold = hatAbweichungwert;
                    }
                }
            }
            ++rowNum;
        }

        /// <summary>
        /// Checks are tried in order: date, floating point, enumeration, integer, then plain text.
        /// Floating values are parsed from their text in the current culture, multiplied by the
        /// column factor, formatted and aggregated. For example, factor 0.001 and value 2500 give
        /// 2.5, printed "2.50" with "#,0.00". Unparsable numbers become empty and are not counted.
        /// Dates are never counted.
        /// </summary>
        private string TryConvertZelleninhalt(BerichtAbschnitt aktuellerAbschnitt, List<SpaltenInfo> info, DataRow row, int col,
            bool isVergleichswert)
        {
            string temp = "";

            if (info[col].IsDateTime)
            {
                var nullDt = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToNullableDateTime(row[col]);
                if (nullDt.HasValue)
                {
                    temp = nullDt.Value.ToString(CultureInfo.CurrentCulture);
                }
            }
            // if the module was smart enough to tell us that we have a floating point value
            // hand it over.
            else if (info[col].isFloatingPoint)
            {
                double val;
                if (double.TryParse(row[col].ToString(), out val))
                {
                    val *= info[col].faktor;
                    temp = val.ToString(info[col].Numberformat);
                    if (!isVergleichswert)
                    {
                        // impact on aggregation
                        switch (info[col].aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                info[col].aggregatwert += val;
                                break;

                            case TypAggregat.Maximum:
                                info[col].aggregatwert = Math.Max(info[col].aggregatwert,val);
                                break;

                            case TypAggregat.Minimum:
                                info[col].aggregatwert =  Math.Min(info[col].aggregatwert, val);
                                break;

                            case TypAggregat.Summe:
                                info[col].aggregatwert += val;
                                break;
                        }

                        info[col].anzahl++;
                    }
                }
                else
                {
                    temp = string.Empty;
                }
            }
            else if (info[col].enumInSpalte != null)
            {
                // definition in report file has the first choice
                if (
                    bericht.Enum.Where(e => e.Name == info[col].enumTyp).Select(e => e.ImmerUebersetzen).First())
                {
                    // With ImmerUebersetzen, translation happens regardless of the section's
                    // display mode. A value without a matching entry keeps its raw text.
                    TryTranslateEnum(info[col].enumInSpalte, row[col].ToString(), out temp);
                }
                else
                {
                    // With a display mode other than NurWert, a value that cannot be translated
                    // keeps its raw text without a prefix.
                    if (aktuellerAbschnitt.EnumDisplayMode != BerichtAbschnittEnumDisplayMode.NurWert)
                    {
                        string displayNamenPräfix = string.Empty;
                        if (aktuellerAbschnitt.EnumDisplayMode == BerichtAbschnittEnumDisplayMode.WertMitDisplayName)
                        {
                            // For WertMitDisplayName the raw value is prefixed. For example, value
                            // 3 translated to "Pumpe" prints as "3 - Pumpe".
                            displayNamenPräfix = row[col] + " - ";
                        }

                        if (TryTranslateEnum(info[col].enumInSpalte, row[col].ToString(), out temp))
                        {
                            temp = displayNamenPräfix + temp;
                        }
                    }
                    else
                    {
                        // send value directly because this entry should not be translated
                        temp = row[col].ToString();
                    }
                }


                // Enumeration cells are counted even when translation fails, unlike unparsable
                // numbers.
                if (!isVergleichswert)
                    info[col].anzahl++;
            }
            else if (info[col].isInteger)
            {

                int iVal;
                // Parsing uses Int32, so a long value outside the int range yields an empty cell
                // and is neither aggregated nor counted.
                if (Int32.TryParse(row[col].ToString(), out iVal))
                {
                    temp = iVal.ToString();
                    if (!isVergleichswert)
                    {
                        // impact on aggregation

                        switch (info[col].aggregat)
                        {
                            case TypAggregat.Durchschnitt:
                                info[col].aggregatwert += iVal;
                                break;

                            case TypAggregat.Maximum:
                                info[col].aggregatwert = Math.Max(info[col].aggregatwert, iVal);
                                break;

                            case TypAggregat.Minimum:
                                info[col].aggregatwert = Math.Min(info[col].aggregatwert, iVal);
                                break;

                            case TypAggregat.Summe:
                                info[col].aggregatwert += iVal;
                                break;
                        }

                        info[col].anzahl++;
                    }
                }
                else
                {
                    temp = string.Empty;
                }
            }
            else
            {
                temp = row[col].ToString();

                if (!isVergleichswert) info[col].anzahl++;
            }

            return temp;
        }

        /// <summary>
        /// Only switches font flags on and never off. Values not listed leave the style untouched.
        /// </summary>
        private void SetAuszeichnung(RenderObject rt, TypAuszeichnung auszeichnung)
        {
            switch (auszeichnung)
            {
                case TypAuszeichnung.Fett: rt.Style.FontBold = true; break;
                case TypAuszeichnung.Kursiv: rt.Style.FontItalic = true; break;
                case TypAuszeichnung.Unterstrichen: rt.Style.FontUnderline = true; break;
                case TypAuszeichnung.FettKursiv: rt.Style.FontBold = true; rt.Style.FontItalic = true; break;
                case TypAuszeichnung.FettUnterstrichen: rt.Style.FontBold = true; rt.Style.FontUnderline = true;
                    break;
            }
        }

        /// <summary>
        /// Renders each configured line as one inline area holding its label, one value table per
        /// value and an optional trailing text. Lines whose class is invisible in the current view
        /// are skipped, as are lines whose SQLVisible query returns false. This method always
        /// returns true, so a line section is appended even when every line was skipped.
        /// </summary>
        private bool CreateZeilen(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt)
        {
            bool hatDiffDatenbank = this.isVergleichsbericht;

            BerichtAbschnittZeilenweise zeilenweise = aktuellerAbschnitt.Item as BerichtAbschnittZeilenweise;
            // Alle Zeilen nacheinander ausgeben
            foreach (BerichtAbschnittZeilenweiseZeile zeile in zeilenweise.Zeile)
            {
                if (!String.IsNullOrEmpty(zeile.InvisibleKlasse))
                {
                    if (this.viewModus.IsInVisible(zeile.InvisibleKlasse))
                    {
                        continue;
                    }
                    
                    if (hatDiffDatenbank && this.vergleichsDatenbank.CurrentMode.IsInVisible(zeile.InvisibleKlasse))
                    {
                        hatDiffDatenbank = false;
                    }
                }

                // The "@1" placeholder receives the subsection variable with quotes doubled.
                // Without a variable the replacement value is null, and string.Replace with a null
                // new value removes the placeholder.
                if (!zeile.SQLVisibleSpecified ||
                    db.ReadBoolFromDb(zeile.SQLVisible.Replace("@1", aktuellerAbschnitt.UnterabschnittVariable?.Replace("'", "''"))))
                {
                    RenderArea ra = new RenderArea();
                    ra.Stacking = StackingRulesEnum.InlineLeftToRight;
                    ra.Style.Font = FontStandard;
                    ra.Style.Padding.Bottom = "1mm";
                    if (zeile.Abstand != null)
                    {
                        ra.Style.Spacing.Top = zeile.Abstand;
                    }
                    ra.Height = Unit.Auto;
                    if (zeile.Beschriftung != null)
                    {
                        // Label width precedence: the line's own width, then the section's label
                        // width, then automatic width.
                        var txts = this.ShowMarkupText(ra, zeile.Beschriftung.Text);
                        if (zeile.Beschriftung.Breite != null)
                        {
                            txts.Width = zeile.Beschriftung.Breite;
                        }
                        else if (zeilenweise.BreiteBeschriftung != null)
                        {
                            txts.Width = zeilenweise.BreiteBeschriftung;
                        }
                        else
                        {
                            txts.Width = Unit.Auto;
                        }
                        if (zeile.Format == TypZeileFormat.Fließobj)
                        {
                            txts.Style.FontBold = true;
                        }
                        this.SetAuszeichnung(txts, zeile.Beschriftung.Auszeichnung);
                    }

                    bool ok = true;
                    // Values are read only if a statement exists for the current dialect. When
                    // CreateZeileninhalt returns false, the whole line, label included, is left
                    // out because the area is never added.
                    if (SqlHelper.GetSuitableSqlStatement(zeile.Inhalt.SQL, db.DbManagerType) != null)
                    {
                        bool hasAddtionalMarkup = false;
                        if (zeile.TextHinten != null && zeile.TextHinten.Text != null && ok)
                        {
                            // A closed super- or subscript pair in the trailing text gives the
                            // value cells 0.4 mm of top padding.
                            hasAddtionalMarkup = this.HasMarkupText(zeile.TextHinten.Text);

                        }

                        ok = CreateZeileninhalt(zeile, aktuellerAbschnitt, zeilenweise, ref ra, hasAddtionalMarkup);
                        if (!ok)
                            continue;
                    }
                    if (zeile.TextHinten != null && zeile.TextHinten.Text != null && ok)
                    {
                        var txts = this.ShowMarkupText(ra, zeile.TextHinten.Text);

                        txts.Width = Unit.Auto;
                        txts.Style.TextAlignVert = AlignVertEnum.Top;
                        if (zeile.Format == TypZeileFormat.Fließobj)
                        {
                            txts.Style.FontBold = true;
                        }
                        this.SetAuszeichnung(txts, zeile.TextHinten.Auszeichnung);
                    }

                    abschnitt.Children.Add(ra);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the line's values from the current database, and from the comparison database in
        /// comparison reports. It then adds one small table per value with an optional prefix, the
        /// formatted value with its unit and, when shown, the comparison value in a grey cell. It
        /// returns false as soon as any value is missing, and the caller then drops the line.
        /// </summary>
        private bool CreateZeileninhalt(TypZeile aktuelleZeile, BerichtAbschnitt aktuellerAbschnitt,
            BerichtAbschnittZeilenweise zeilenweise, ref RenderArea zeile, bool hasMarkup)
        {
            bool hatDifferenzenDatenbank = this.isVergleichsbericht;

            // Einlesen der Daten 
            List<object> liesWerte = null;
            List<object> liesWerteVergleich = null;

            // For a subsection, a temporary line definition copies every dialect statement and the
            // alternative query with "@1" replaced by the quoted variable. Only SQL, AnzahlWerte
            // and AbfrageAlternativ are copied. Units, format and enumeration are still read from
            // the original definition.
            if (aktuellerAbschnitt.Unterabschnitt && !string.IsNullOrEmpty(aktuellerAbschnitt.UnterabschnittVariable))
            {
                TypZeile temp = new TypZeile();
                temp.Inhalt = new TypZeileInhalt();
                temp.Inhalt.SQL = new List<SingleSqlExpression>();
                
                foreach (var singleExpression in aktuelleZeile.Inhalt.SQL)
                {
                    var newItem = new SingleSqlExpression()
                    {
                        Dialect = singleExpression.Dialect,
                        Value = singleExpression.Value.Replace("@1", aktuellerAbschnitt.UnterabschnittVariable.Replace("'", "''"))
                    };
                    temp.Inhalt.SQL.Add(newItem);
                   
                }
               
              
                temp.Inhalt.AnzahlWerte = aktuelleZeile.Inhalt.AnzahlWerte;
                if (aktuelleZeile.Inhalt.AbfrageAlternativ != null)
                {
                    temp.Inhalt.AbfrageAlternativ = aktuelleZeile.Inhalt.AbfrageAlternativ.Replace("@1",
                        aktuellerAbschnitt.UnterabschnittVariable.Replace("'", "''"));
                }
                liesWerte = GetWerteListeVonDirectDatabase(db, temp);
               
                if (hatDifferenzenDatenbank)
                {
                    liesWerteVergleich = GetWerteListeVonDirectDatabase(dbVergleich, temp);
                }
            }
            else
            {
                liesWerte = GetWerteListeVonDirectDatabase(db, aktuelleZeile);
                hatDifferenzenDatenbank = this.isVergleichsbericht;
                
                if (hatDifferenzenDatenbank)
                {
                    liesWerteVergleich = GetWerteListeVonDirectDatabase(dbVergleich, aktuelleZeile);
                }
            }

            // Zeilennummerierung
            string[] zeilennummer = null;
            // The prefix is split at ';' and entry i labels value i. For example, "a);b)" gives
            // "a)" before the first value and "b)" before the second.
            if (aktuelleZeile.Inhalt.TextPraefix != null)
            {
                char[] splitChar = {';'};
                zeilennummer = aktuelleZeile.Inhalt.TextPraefix.Split(splitChar);
            }

            // A null list, null value or DBNull value ends the method with false, even if earlier
            // values already added their tables. The caller discards the whole area then.
            for (int counter = 0; counter < aktuelleZeile.Inhalt.AnzahlWerte; counter++)
            {
                // Abfangen wenn ein Wert aus Einzelzeile null ist, wird nichts ausgegeben beim Standardbericht, beim Vergleichbericht wird ein leerer String da eingetragen?!
                if (liesWerte == null) return false;
                object wert = liesWerte[counter];
                if (wert == null) return false;
                if (wert == DBNull.Value) return false;
                object wertVergleich = "";
                bool hatDiffWert = false;
                // A missing or null comparison value becomes an empty string. The comparison cell
                // is shown in mode Alles, or whenever the value differs.
                if (this.isVergleichsbericht)
                {
                    if (liesWerteVergleich != null && counter < liesWerteVergleich.Count)
                    {
                        wertVergleich = liesWerteVergleich[counter];
                        if (wertVergleich == null || wertVergleich == DBNull.Value)
                        {
                            wertVergleich = "";
                        }
                    }
                    else
                    {
                        wertVergleich = "";
                    }
                    hatDiffWert = !WertEqualsWertVergleich(wert, wertVergleich, aktuelleZeile);

                    hatDifferenzenDatenbank = (this.eDiffAnzeigeModus == EReportDiffAnzeigeModus.Alles) || hatDiffWert;
                }

                // neuer Code: Unterstützung für verschiedene Zeichensätze in einer Zeile. Ermöglicht Hoch- und Tiefstellungen
                StringBuilder temp = new StringBuilder();

                wert = TryConvertZeileninhalt(aktuelleZeile, aktuellerAbschnitt, wert);
                temp.Append(wert.ToString());

                StringBuilder tempVergl = new StringBuilder();
                wertVergleich = TryConvertZeileninhalt(aktuelleZeile, aktuellerAbschnitt, wertVergleich);
                tempVergl.Append(wertVergleich.ToString());

                    // falls Einheit für diesen Textteil mitangegeben wurde, dann parameter wie gehabt anhängen
                if ((aktuelleZeile.Inhalt.Unit != null) ||
                    (aktuelleZeile.Inhalt.UnitReference != null))
                {
                    string unit = aktuelleZeile.Inhalt.Unit;
                    if (aktuelleZeile.Inhalt.UnitReference != null)
                    {
                        UnitReference unitRef = viewModus.GetUnitReference(aktuelleZeile.Inhalt.UnitReference);
                        if (unitRef != null)
                        {
                            unit = unitRef.Text;
                        }

                    }
                    // For a single value whose comparison cell is shown, the unit is written only
                    // after the comparison value, so it appears once at the end of the row. With
                    // several values both texts get the unit.
                    if (!hatDifferenzenDatenbank || aktuelleZeile.Inhalt.AnzahlWerte > 1)
                    {
                        temp.Append(" ");
                        temp.Append(unit);
                    }
                    if (hatDifferenzenDatenbank)
                    {
                        tempVergl.Append(" ");
                        tempVergl.Append(unit);
                    }
                }

                bool hatDifVertikalOdrHorizontal = false;
                int index1ZeileFinal = 0;
                int anzSplalteFinal = 0;
                RenderTable rtabZeile;

                if (this.isVergleichsbericht)
                {
                    // durch Vergleich enstehen andere Spalten, alternativ wenn Werte nebeneinander stehen 
                    int anzZeilen = aktuelleZeile.Inhalt.AnzahlWerte;
                    // A single value gives one row of three cells, with the comparison at the
                    // right. Labels containing Anwender, Benutzer or Kommentar switch to a 2x2
                    // layout with the comparison below the value. Several values give as many rows
                    // as values in two columns, with the comparison in the last row.
                    int anzSpalten = aktuelleZeile.Inhalt.AnzahlWerte > 1 ? 2 : 3;
                    if (aktuelleZeile.Inhalt.AnzahlWerte == 1 && aktuelleZeile.Beschriftung != null)
                    {
                        if ((aktuelleZeile.Beschriftung.Text.Contains("Anwender")) ||
                            (aktuelleZeile.Beschriftung.Text.Contains("Benutzer")) ||
                            (aktuelleZeile.Beschriftung.Text.Contains("Kommentar")))
                        {
                            anzZeilen = 2;
                            anzSpalten = 2;
                            hatDifVertikalOdrHorizontal = true;
                        }
                    }

                    rtabZeile = new RenderTable(anzZeilen, anzSpalten);
                    index1ZeileFinal = anzZeilen - 1;
                    anzSplalteFinal = anzSpalten - 1;
                }
                else
                {
                    rtabZeile = new RenderTable(1, 2);
                }

                if (zeilennummer != null)
                {
                    rtabZeile.Cells[0, 0].Text = zeilennummer[counter];
                    rtabZeile.Cells[0, 0].Style.TextAlignHorz = AlignHorzEnum.Left;
                }
                
                rtabZeile.Cells[0, 1].Text = temp.ToString();

                // In normal reports both indices stay 0, but hatDifferenzenDatenbank is false
                // then, so the value cell is never overwritten.
                if (hatDifferenzenDatenbank)
                {
                    rtabZeile.Cells[index1ZeileFinal, anzSplalteFinal].Text = tempVergl.ToString();
                    rtabZeile.Cells[index1ZeileFinal, anzSplalteFinal].Style.BackColor = Color.LightGray;
                }

                // Right alignment applies to every column except the first, which holds the
                // prefix.
                if (zeilenweise.RechtsbündigInhalt)
                {
                    for (int rowCount = 0; rowCount < rtabZeile.Rows.Count; rowCount++)
                    {
                        for (int colCount = 0; colCount < rtabZeile.Cols.Count; colCount++)
                        {
                            if (colCount != 0)
                                rtabZeile.Cells[rowCount, colCount].Style.TextAlignHorz = AlignHorzEnum.Right;
                        }
                    }
                }

                // Width precedence: the content's own width, then the section default. Otherwise a
                // fixed 9 cm in the side-by-side comparison layout, or automatic width.
                if (aktuelleZeile.Inhalt.Breite != null)
                {
                    rtabZeile.Width = aktuelleZeile.Inhalt.Breite;
                }
                else if (zeilenweise.BreiteInhalt != null)
                {
                    rtabZeile.Width = zeilenweise.BreiteInhalt;
                }
                else
                {
                    if (this.isVergleichsbericht && ! hatDifVertikalOdrHorizontal)
                    {
                        rtabZeile.Width = "9cm";
                    }
                    else
                        rtabZeile.Width = Unit.Auto;
                }
                rtabZeile.ColumnSizingMode = TableSizingModeEnum.Auto;
                rtabZeile.CellStyle.Padding.All = "0mm";
                if (hasMarkup)
                {
                    rtabZeile.CellStyle.Padding.Top = "0.4mm";
                }
                if (aktuelleZeile.Format == TypZeileFormat.Fließobj)
                {
                    rtabZeile.Style.FontBold = true;
                }
                else
                {
                    // In the other modes the comparison cell appears only when it differs, so
                    // bolding it is needed only in Alles.
                    if (hatDifferenzenDatenbank && (this.eDiffAnzeigeModus == EReportDiffAnzeigeModus.Alles))
                    {
                        if (hatDiffWert)
                        {
                            rtabZeile.Cells[index1ZeileFinal, anzSplalteFinal].Style.FontBold = true;
                        }
                    }
                }

                #region Daten auszeichnung (von xml: invers, fett, etc)
                SetAuszeichnung(rtabZeile, aktuelleZeile.Inhalt.Auszeichnung);
                #endregion

                rtabZeile.Style.Spacing.Left = "2mm";
                zeile.Children.Add(rtabZeile);
            }
            return true;
        }

        /// <summary>
        /// Holt das aktuelle Zielwertepaar des Enumtyps aus der aktuellen Datenbank. Wird bei Verwendung einer generischen Berichtsdarstellung erforderlich
        /// </summary>
        /// <param name="database"></param>
        /// <param name="aktuelleZeile"></param>
        /// <returns></returns>
        private List<object> GetWerteListeVonDirectDatabase(DirectDatabase database, TypZeile aktuelleZeile)
        {
            if (database == null) return new List<object>();


            string query = SqlHelper.GetSuitableSqlStatement(aktuelleZeile.Inhalt.SQL, database.DbManagerType);
            DbDataReader dr = database.ReadSelect(query);
            if (dr == null)
            {
                Evdania.IO.Logger.Log.Message("Fehler beim Ausführen der Abfrage " + query );
                return null;
            }
            List<object> liesWerte = new List<object>(aktuelleZeile.Inhalt.AnzahlWerte);
            bool holtWerteAusDb1 = false;
            if (dr != null && dr.Read())
            {
                for (int counter = 0; counter < aktuelleZeile.Inhalt.AnzahlWerte; counter++)
                {
                    object wert = dr.GetValue(counter);
                    liesWerte.Add(wert);
                    if (!wert.ToString().Equals(""))
                    {
                        holtWerteAusDb1 = true;
                    }
                }
            }
            if (!holtWerteAusDb1 && aktuelleZeile.Inhalt.AbfrageAlternativ != null)
            {
                dr.Close();
                dr = database.ReadSelect(aktuelleZeile.Inhalt.AbfrageAlternativ);
                if (dr.Read())
                {
                    liesWerte = new List<object>(aktuelleZeile.Inhalt.AnzahlWerte);
                    for (int counter = 0; counter < aktuelleZeile.Inhalt.AnzahlWerte; counter++)
                    {
                        object wert = dr.GetValue(counter);
                        liesWerte.Add(wert);
                        if (!wert.ToString().Equals(""))
                        {
                            holtWerteAusDb1 = true;
                        }

                    }
                }
            }
            dr.Close();
            if (holtWerteAusDb1 == false)
            {
                liesWerte = null;
            }

            return liesWerte;
        }


        /// <summary>
        /// Turns a raw line value into display form. Dates use the current culture, or become empty
        /// when they cannot be converted. Enumerations follow the section's display mode. Doubles
        /// use the configured decimal places, or those of a unit reference. Integers get group
        /// separators, so 12345 prints as 12,345 with comma grouping. Other types, including the
        /// empty comparison placeholder string, pass through unchanged.
        /// </summary>
        private object TryConvertZeileninhalt(TypZeile aktuelleZeile, BerichtAbschnitt aktuellerAbschnitt, object wert)
        {
            if (aktuelleZeile.Inhalt.IsDateTime)
            {
                var nullDt = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToNullableDateTime(wert);
                wert = nullDt.HasValue ? nullDt.Value.ToString(CultureInfo.CurrentCulture) : string.Empty;
            } 
             else  if (aktuelleZeile.Inhalt.Enum != null && aktuelleZeile.Inhalt.Enum.Length > 0)
            {
                // Eine Enumeration wird verwendet, hier darf das Default-Format nicht verwendet werden
                // -> falls die Sonderbehandlung feststeht
                string outWert = wert.ToString();
                if (bericht.Enum.Where(e => e.Name == aktuelleZeile.Inhalt.Enum).Select(e => e.ImmerUebersetzen).First())
                {
                    TryTranslateEnum(aktuelleZeile.Inhalt.Enum, wert.ToString(), out outWert);
                }
                else
                {
                    if (aktuellerAbschnitt.EnumDisplayMode != BerichtAbschnittEnumDisplayMode.NurWert)
                    {
                        string displayNamenPräfix = string.Empty;
                        if (aktuellerAbschnitt.EnumDisplayMode == BerichtAbschnittEnumDisplayMode.WertMitDisplayName)
                        {
                            displayNamenPräfix = wert + " - ";
                        }

                        if (TryTranslateEnum(aktuelleZeile.Inhalt.Enum, wert.ToString(), out outWert))
                        {
                            outWert = displayNamenPräfix + outWert;
                        }
                    }
                }
                wert = outWert;
            }
            else if (wert is double)
            {
                int nachkomma = aktuelleZeile.Inhalt.Nachkommastellen;
                if (aktuelleZeile.Inhalt.UnitReference != null)
                {
                    UnitReference unitRef = viewModus.GetUnitReference(aktuelleZeile.Inhalt.UnitReference);
                    if (unitRef != null)
                    {
                        nachkomma = unitRef.Nachkommastellen;
                    }
                }
                string format;
                if (nachkomma > 0)
                {
                    format = "#,0." + "".PadRight(nachkomma, '0');
                }
                else
                {
                    format = "#,0";
                }
                wert = ((double)wert).ToString(format);
            }
            else if (wert is Int16)
            {
                wert = ((Int16)wert).ToString("#,0");
            }
            else if (wert is Int32)
            {
                wert = ((Int32)wert).ToString("#,0");
            }
            else if (wert is Int64)
            {
                wert = ((Int64)wert).ToString("#,0");
            }
            return wert;
        }

        /// <summary>
        /// The value must parse as an integer. The named report enumeration is then searched
        /// linearly, and First throws if that name is not defined. When no entry matches, the raw
        /// text comes back with false.
        /// </summary>
        private bool TryTranslateEnum(string enumName, string enumWert, out string enumDisplayname)
        {
            bool found = false;
           
            int intVal = -1;
            enumDisplayname = enumWert;
            if (Int32.TryParse(enumWert, out intVal))
            {
                //  Enumeration umwandeln ( id > > displayname )
                var enumWertepaare = bericht.Enum.Where(e => e.Name == enumName).Select(e => e.Wertepaar);
                foreach (TypEnumWertepaar wp in enumWertepaare.First())
                {
                    if (wp.Wert == intVal)
                    {
                        enumDisplayname = wp.DisplayName;
                        found = true;
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Same contract as the name-based overload, but it uses the per-column dictionary built
        /// once in CreateTabellenInhalte instead of searching the report enumerations for every
        /// cell.
        /// </summary>
        private bool TryTranslateEnum(Dictionary<int, string> enumWertepaare, string enumWert, out string enumDisplayname)
        {
            bool found = false;

            int intVal = -1;
            enumDisplayname = enumWert;
            if (Int32.TryParse(enumWert, out intVal))
            {
                // When the value is missing, the output keeps the raw text.
                string displayName;
                if (enumWertepaare.TryGetValue(intVal, out displayName))
                {
                    enumDisplayname = displayName;
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// Renders every referenced plain section as a subsection under a small heading. The
        /// optional SQLVisible check and the section content both use the given variable.
        /// Unterabschnitt and UnterabschnittVariable are set on the shared section definition and
        /// stay set after this call. The result is true if any subsection produced content.
        /// </summary>
        private bool CreateUnterabschnitte(RenderArea abschnitt, OutlineNode outline, BerichtSammelabschnitt sammelAbschnitt, String variable)
        {
            bool ok = false;
            foreach (BerichtSammelabschnittAbschnittRef absr in sammelAbschnitt.AbschnittRef)
            {
                IAbschnitt sa = bericht.GetAbschnittByName(absr.Name);
                if (sa is BerichtAbschnitt)
                {
                    BerichtAbschnitt unabs = sa as BerichtAbschnitt;

                    if (!absr.SQLVisibleSpecified ||
                        db.ReadBoolFromDb(absr.SQLVisible.Replace("@1", variable?.Replace("'", "''"))))
                    {
                        unabs.Unterabschnitt = true;
                        unabs.UnterabschnittVariable = variable;
                        // der Titel des Unterabschnitts als Ueberschrift
                        RenderText domain = new RenderText();
                        domain.Text = unabs.Bezeichnung;
                        domain.Style.Font = FontUeberschrift4;
                        domain.Style.Padding.Bottom = "0.2cm";
                        if (!string.IsNullOrEmpty(absr.Abstand))
                        {
                            domain.Style.Padding.Top = absr.Abstand;
                        }
                        abschnitt.Children.Add(domain);

                        ok |= CreateAbschnittDetail(unabs, abschnitt, outline);
                    }
                }
            }
            return ok;
        }

        private void CreateSammelabschnitt(BerichtSammelabschnitt sammelAbschnitt)
        {
            bool ok = false;

            OutlineNode outline = null;
            RenderArea ra = CreateAbschnittArea(sammelAbschnitt, ref outline);


            if (!string.IsNullOrEmpty(sammelAbschnitt.EnumSQL))
            {
                using (var drEnu = db.ReadSelect(sammelAbschnitt.EnumSQL))
                {
                    if (drEnu == null) return;
                   
                    // The group filter applies to enumeration rows only when the query text, with
                    // spaces removed and upper-cased, contains "NAME,ELEMENTREF" and exactly two
                    // columns come back. For example, "SELECT Name, ElementRef FROM T" qualifies.
                    bool useElementId = sammelAbschnitt.EnumSQL.Replace(" ", "").ToUpper().Contains("NAME,ELEMENTREF") &&
                                        (drEnu.FieldCount == 2);


                    bool firstUse = true;
                    while (drEnu.Read())
                    {

                        if (useElementId)
                        {
                            try
                            {
                                // A second column that cannot be read as an int throws
                                // InvalidCastException, which simply skips that row.
                                if (!IsInGroups(drEnu.GetInt32(1)))
                                {
                                    continue;
                                }
                            }
                            catch (InvalidCastException)
                            {
                                // letzte Enumerator bzw wenn die Spalten eine andere Bedeutung bekommen
                                continue;
                            }
                        }

                        RenderText domain = new RenderText();
                        domain.Text = drEnu.GetString(0);
                        domain.Style.Font = FontUeberschrift4;
                        domain.Style.FontBold = true;
                        if (firstUse)
                            firstUse = false;
                        else
                            domain.BreakBefore = BreakEnum.Page;
                        domain.Style.Padding.Bottom = "0.2cm";
                        ra.Children.Add(domain);

                        // den Unterabschnitt abarbeiten
                        ok |= CreateUnterabschnitte(ra, outline, sammelAbschnitt, drEnu.GetString(0));
                    }
                    
                }
            }
            else
            {
                ok |= CreateUnterabschnitte(ra, outline, sammelAbschnitt, null);
            }

            // The section is appended when some subsection produced content or the report asks for
            // empty sections to be printed as well.
            if (ok || bericht.LeereAbschnitteDrucken)
            {
                this.AppendAbschnitt(sammelAbschnitt, ra, outline);
            }
        }

        /// <summary>
        /// Starts every section on a new page. A landscape section gets a nested layout change
        /// cloned from the document layout and turned to landscape. The title takes 80 % of the
        /// width, with the optional date in the remaining 20 %. The outline node points at the
        /// title. The 1 cm bottom spacing moves to the hint text when one is present.
        /// </summary>
        private RenderArea CreateAbschnittArea(IAbschnitt aktuellerAbschnitt, ref OutlineNode outline)
        {
            RenderArea abschnitt = new RenderArea();
            abschnitt.BreakBefore = BreakEnum.Page;

            if (aktuellerAbschnitt.Orientierung == TypOrientierung.Querformat)
            {
                var newPage = new LayoutChangeNewPage();
                abschnitt.LayoutChangeBefore = newPage;
                newPage.Nested = true;
                newPage.PageLayout = document.PageLayout.Clone();
                newPage.PageLayout.PageSettings.Landscape = true;
            }

            // Abschnitt (Ü1)
            RenderArea ra = new RenderArea();
            ra.Stacking = StackingRulesEnum.BlockLeftToRight;
                    
            RenderText domain = new RenderText();
        
                domain.Text = aktuellerAbschnitt.Bezeichnung;
            domain.Style.Font = FontUeberschrift3;
            domain.Style.FontBold = true;
            if (string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
            {
                domain.Style.Spacing.Bottom = "1cm";
            }
            domain.Width = "80%";

            outline = new OutlineNode(aktuellerAbschnitt.Bezeichnung, domain);
            ra.Children.Add(domain);
            if (bericht.MitDatum)
            {
                domain = new RenderText();
                domain.Style.Font = FontStandard;
                if (string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
                {
                    domain.Style.Spacing.Bottom = "1cm";
                }
                domain.Text = String.Format(Properties.Resources.Stand, berichtsdatum.ToShortDateString());
                domain.Width = "20%";
                domain.Style.TextAlignHorz = AlignHorzEnum.Right;
                ra.Children.Add(domain);
            }
            abschnitt.Children.Add(ra);

            if (!string.IsNullOrEmpty(aktuellerAbschnitt.Hinweistext))
            {
                RenderArea ra1 = new RenderArea();
                
               
                domain = new RenderText();
                domain.Text = aktuellerAbschnitt.Hinweistext;
                domain.Style.Font = FontStandard;
                domain.Style.Spacing.Bottom = "1cm";
                domain.Width = "80%";
                ra1.Children.Add(domain);
                abschnitt.Children.Add(ra1);
            }
            return abschnitt;
        }

        /// <summary>
        /// Only the first section actually appended restarts numbering at ersteSeitennummer, so
        /// sections dropped for being empty do not take it. It also adds a level-1 contents entry
        /// and the outline node.
        /// </summary>
        private void AppendAbschnitt(IAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
        {
            if (ersterAbschnitt)
            {
                abschnitt.PageNumberingChange = new PageNumberingChange(PageNumberingChangeModeEnum.StartFromValue,
                    ersteSeitennummer);
                ersterAbschnitt = false;
            }
            // Create ToC entry
            inhaltsverzeichnis.AddItem(aktuellerAbschnitt.Bezeichnung, abschnitt, 1);

            // insert Abschnitt into document
            document.Body.Children.Add(abschnitt);
            document.Outlines.Add(outline);
        }

        /// <summary>
        /// Adds an inner area and hands it to the renderer matching the item type: table, diagram
        /// or line list. Any other item type leaves the area empty and returns false.
        /// </summary>
        private bool CreateAbschnittDetail(BerichtAbschnitt aktuellerAbschnitt, RenderArea abschnitt, OutlineNode outline)
        {
            RenderArea ra1 = new RenderArea();
            bool warZeileIncheckBarAngelegt = false;
            abschnitt.Children.Add(ra1);

            // aktueller Abschnitt ist Tabelle
            if (aktuellerAbschnitt.Item is BerichtAbschnittTabelle)
            {
                warZeileIncheckBarAngelegt =  CreateTabelle(aktuellerAbschnitt, ra1);
            }

            // aktueller Abschnitt ist Ganglinie
            if (aktuellerAbschnitt.Item is TypGanglinie)
            {
                warZeileIncheckBarAngelegt = reportDiagram.CreateDiagramm(aktuellerAbschnitt, ra1, outline);
            }

            // aktueller Abschnitt ist zeilenweise
            if (aktuellerAbschnitt.Item is BerichtAbschnittZeilenweise)
            {
                warZeileIncheckBarAngelegt =  CreateZeilen(aktuellerAbschnitt, ra1);
            }

            return warZeileIncheckBarAngelegt;
        }

        /// <summary>
        /// Resets the static table counter so table names restart within each plain section, for
        /// example "Sec__0" and "Sec__1". The section is appended if it produced content or empty
        /// sections are printed.
        /// </summary>
        private void CreateAbschnitt(BerichtAbschnitt aktuellerAbschnitt)
        {
            OutlineNode outline = null;
            RenderArea abschnitt = CreateAbschnittArea(aktuellerAbschnitt, ref outline);
            abschnittIdZaehler = 0;
            // aktueller Abschnitt ist Tabelle
            if (CreateAbschnittDetail(aktuellerAbschnitt, abschnitt, outline) || bericht.LeereAbschnitteDrucken)
            {
                AppendAbschnitt(aktuellerAbschnitt, abschnitt, outline);
            }
        }

        /// <summary>
        /// Builds the same number format that TryConvertZeileninhalt uses for doubles, so values
        /// are compared at the precision they are shown with. The enumeration flag and the line's
        /// tolerance are passed on as well.
        /// </summary>
        private bool WertEqualsWertVergleich(object wert, object wertVergleich, TypZeile aktuelleZeile)
        {
            bool isEnum = aktuelleZeile.Inhalt.Enum != null && aktuelleZeile.Inhalt.Enum.Length > 0;
                                
            string numberformat;
            int nachkomma = aktuelleZeile.Inhalt.Nachkommastellen;
            if (aktuelleZeile.Inhalt.UnitReference != null)
            {
                UnitReference unitRef = viewModus.GetUnitReference(aktuelleZeile.Inhalt.UnitReference);
                if (unitRef != null)
                {
                    nachkomma = unitRef.Nachkommastellen;
                }
            }
            if (nachkomma > 0)
            {
                numberformat = "#,0." + "".PadRight(nachkomma, '0');
            }
            else
            {
                numberformat = "#,0";
            }
            return HelperClass.WertEqualsWertVergleich(wert, wertVergleich, isEnum, numberformat, aktuelleZeile.Inhalt.GetToleranz(bericht.ParametergruppenToleranz));
        }

        /// <summary>
        /// Column variant: uses the enumeration flag, format and tolerance already stored in the
        /// column info.
        /// </summary>
        private bool WertEqualsWertVergleich(object wert, object wertVergl, SpaltenInfo spaltenInfo)
        {
            return HelperClass.WertEqualsWertVergleich(wert, wertVergl, spaltenInfo.IsEnumSpalte, spaltenInfo.Numberformat, spaltenInfo.toleranzVergleich);
        }

      
        /// <summary>
        /// Prüft die Tabellendarstellung. 
        /// Bestimmten potenziellen Überbreiten der Tabelle durch das Drehen in den Querformat-Modus entgegen
        /// Gibt True zurück, wenn die Generierung des Berichtes mit den geänderten Einstellungen wiederholt werden soll.
        /// </summary>
        /// <returns></returns>
        public bool ValidateTabellendarstellung()
        {
            bool repeatGeneration = false;
            foreach(RenderObject renderObj in document.Body.Children)
          {
              var renderTable = TryGetRenderTable(renderObj);
              double tableWidth = 0;
              if (renderTable != null)
              {
                  string tableId = ReportGenerator.BerichtsTabellenTyp.GetBerichtsAbschnittName(renderTable.Name);
                  var index = this.listBerichtsTabellenTyps.Find(ts => ts.BerichtsAbschnittsName == tableId);

                  if (index != null)
                  {
                      if (!index.Landscape)
                      {
                          if (index.TabellenBreite.HasValue)
                          {
                              // Millimetres to inches. For example, 180 mm / 25.4 ≈ 7.09 inches,
                              // which would exceed a printable width of 6.3 inches.
                              tableWidth = index.TabellenBreite.Value / 25.4;
                          }
                          else
                          {
                              foreach (SpaltenInfo spalteninfo in index.SpaltenInfos)
                              {
                                  double temp;
                                  // Column widths are stored as text such as "2.5cm". The unit is
                                  // stripped and the number divided by 2.54 to get inches. Columns
                                  // without a parseable width add nothing.
                                  if (!string.IsNullOrEmpty(spalteninfo.breite) &&
                                      double.TryParse(spalteninfo.breite.Replace("cm", ""), out temp))
                                  {
                                      tableWidth += temp / 2.54;
                                  }
                              }
                          }

                          // The printable width is measured in inches, so the table width is
                          // converted to inches above.
                          if (this.GetRenderAreaWidth(index.Landscape) < tableWidth)
                          {
                              if (!index.IgnorePredefinedWidth)
                              {
                                  index.IgnorePredefinedWidth = true;
                                  repeatGeneration = true;
                              }
                          }
                          else
                          {
                              if (index.IgnorePredefinedWidth)
                              {
                                  index.IgnorePredefinedWidth = false;
                                  repeatGeneration = true;
                              }
                          }
                      }
                      else
                      {
                          // Breite ist unklar bei Tabellen die im Querformat angzeigt werden
                         repeatGeneration= true;
                         index.IgnorePredefinedWidth = true;
                      }
                  }
              }
          }

            return repeatGeneration;
        }

        /// <summary>
        /// Printable width in inches: page width minus the left and right margins. For landscape it
        /// takes the height and the top and bottom margins instead, since those become the
        /// horizontal extent once the page is turned.
        /// </summary>
        private double GetRenderAreaWidth(bool landscape)
        {
            double pageWidth;
            double left;
            double right;
            if (!landscape)
            {
                pageWidth = document.ConvertUnit(document.PageLayout.PageSettings.Width.AsUnit, UnitTypeEnum.Inch);
                left = document.ConvertUnit(document.PageLayout.PageSettings.LeftMargin.AsUnit, UnitTypeEnum.Inch);
                right = document.ConvertUnit(document.PageLayout.PageSettings.RightMargin.AsUnit, UnitTypeEnum.Inch);
            }
            else
            {
                pageWidth = document.ConvertUnit(document.PageLayout.PageSettings.Height.AsUnit, UnitTypeEnum.Inch);
                left = document.ConvertUnit(document.PageLayout.PageSettings.TopMargin.AsUnit, UnitTypeEnum.Inch);
                right = document.ConvertUnit(document.PageLayout.PageSettings.BottomMargin.AsUnit, UnitTypeEnum.Inch);
            }
            var renderWidth = pageWidth - left - right;
            return renderWidth;
        }

        /// <summary>
        /// Walks the children depth-first. Each child's result replaces the previous one, so the
        /// returned table comes from the last child at each level, or from the search inside it. An
        /// element without children yields null.
        /// </summary>
        private RenderTable TryGetRenderTable(RenderObject renderObj)
        {
            RenderTable retVal = null;
           if (renderObj.Children.Count > 0)
            {
                foreach (RenderObject child in renderObj.Children)
                {
                    if (child is RenderTable)
                    {
                        retVal = child as RenderTable; 
                    }
                    else
                    {
                        retVal = TryGetRenderTable(child);
                    }
                }
            }

            return retVal;
        }

        #endregion

    }
}
